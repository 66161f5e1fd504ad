using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the host as a player would, and reads the scene it shows.</summary>
static class Play
{
	static StringWriter output;

	public static void Start(string scene)
	{
		output = new StringWriter();
		Host.Out = output;
		Host.Start(scene);
	}

	/// <summary>Runs the commands; returns what the host printed for them.</summary>
	public static string Do(params string[] commands)
	{
		output.GetStringBuilder().Clear();
		foreach (string command in commands)
			Host.Command(command);
		return output.ToString();
	}

	public static string Text(string name) { return Host.Find(name).GetComponent<TypogenicText>().Text; }

	public static string[] Texts(string name)
	{
		return Engine.SceneObjects.Where(o => o.name == name).Select(o => o.GetComponent<TypogenicText>().Text).ToArray();
	}

	public static bool Shown(string name) { return Host.Find(name).renderer.enabled; }

	public static Vector3 At(string name) { return Host.Find(name).transform.position; }

	public static bool Has(string name) { return Engine.SceneObjects.Any(o => o.name == name); }
}
