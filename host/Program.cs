// The start: a console program that does the engine's part for the game's scripts. It builds the
// scene by name, runs frames on the engine stand-in and feeds it the input typed on standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	/// <summary>Where the host prints.</summary>
	public static TextWriter Out = Console.Out;

	private static readonly List<string> labels = new List<string>();

	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : "MainMenu");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Command(line);
		}
	}

	/// <summary>A fresh start on the named scene, and its first frame.</summary>
	public static void Start(string scene)
	{
		Engine.Reset();
		Engine.Report = text => {
			if (text.StartsWith("gui "))
				labels.Add(text);
			else
				Out.WriteLine(text);
		};
		Engine.SceneBuilder = Scenes.Build;
		Engine.Load(scene);
		Frame();
	}

	/// <summary>Runs one typed command; a bad one prints a one-line error.</summary>
	public static void Command(string line)
	{
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		try
		{
			if (words.Length > 0)
				Run(words);
		}
		catch (Exception e)
		{
			Out.WriteLine("error: " + (e is IndexOutOfRangeException ? "missing argument to " + words[0] : e.Message));
		}
	}

	private static void Run(string[] w)
	{
		int frames = 1;
		switch (w[0])
		{
		case "pref":
			int number;
			if (int.TryParse(w[2], out number))
				PlayerPrefs.SetInt(w[1], number);
			else
				PlayerPrefs.SetString(w[1], w[2]);
			return;
		case "platform":
			Engine.Platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), w[1], true);
			return;
		case "editor":
			Engine.IsEditor = w[1] == "on";
			return;
		case "screen":
			Engine.ScreenWidth = int.Parse(w[1]);
			Engine.ScreenHeight = int.Parse(w[2]);
			return;
		case "level":
			Engine.Load(w[1]);
			break;
		case "click":
			Mouse(w, true);
			Frame();
			Engine.MouseHeld = false;
			break;
		case "down":
		case "up":
		case "move":
			Mouse(w, w[0] == "move" ? Engine.MouseHeld : w[0] == "down");
			break;
		case "touch":
			TouchPhase phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), w[1], true);
			Mouse(w, phase != TouchPhase.Ended && phase != TouchPhase.Canceled, 2);
			Engine.Touch = new Touch { phase = phase, position = Engine.MousePosition };
			break;
		case "key":
			if (w[1] != "escape")
				throw new ArgumentException("unknown key " + w[1]);
			Engine.Key = KeyCode.Escape;
			break;
		case "trigger":
			Find(w[1]).SendMessage("OnTriggerEnter2D", Find(w[2]).GetComponent<Collider2D>());
			break;
		case "offscreen":
			Find(w[1]).SendMessage("OnBecameInvisible");
			break;
		case "call":
			Call(Find(w[1]), w[2]);
			break;
		case "enable":
			Find(w[1]).SetActive(true);
			break;
		case "wait":
			frames = Math.Max(1, (int)Math.Round(double.Parse(w[1], CultureInfo.InvariantCulture) / Engine.DeltaTime));
			break;
		case "show":
			GameObject one = w.Length > 1 ? Find(w[1]) : null;
			Frame();
			foreach (GameObject o in Engine.SceneObjects.Where(o => one == null || o == one))
				Out.WriteLine(Describe(o));
			labels.ForEach(Out.WriteLine);
			return;
		default:
			throw new ArgumentException("unknown command " + w[0]);
		}
		for (int i = 0; i < frames; i++)
			Frame();
	}

	private static void Frame()
	{
		labels.Clear();
		Engine.Frame();
	}

	/// <summary>Puts the pointer at X Y, or on the named object, or leaves it where it is.</summary>
	private static void Mouse(string[] w, bool held, int at = 1)
	{
		float x, y;
		if (w.Length > at + 1 && float.TryParse(w[at], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
		    && float.TryParse(w[at + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
			Engine.MousePosition = new Vector3(x, y, 0f);
		else if (w.Length > at)
		{
			Vector3 screen = Camera.main.WorldToScreenPoint(Find(w[at]).transform.position);
			Engine.MousePosition = new Vector3(screen.x, screen.y, 0f);
		}
		Engine.MouseHeld = held;
	}

	/// <summary>The scene object of that name, active or not.</summary>
	public static GameObject Find(string name)
	{
		GameObject found = Engine.SceneObjects.FirstOrDefault(o => o.name == name);
		if (found == null)
			throw new ArgumentException("no object " + name);
		return found;
	}

	/// <summary>A public method without arguments of a script on the object, as another script calls it.</summary>
	private static void Call(GameObject obj, string name)
	{
		foreach (MonoBehaviour script in obj.GetComponents<MonoBehaviour>())
		{
			MethodInfo method = script.GetType().GetMethod(name, Type.EmptyTypes);
			if (method == null)
				continue;
			try
			{
				method.Invoke(script, null);
			}
			catch (TargetInvocationException e)
			{
				Out.WriteLine("error " + script.GetType().Name + "." + name + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
			return;
		}
		throw new ArgumentException("no method " + name + " on " + obj.name);
	}

	private static string Describe(GameObject o)
	{
		Vector3 p = o.transform.position;
		TypogenicText text = o.GetComponent<TypogenicText>();
		return string.Format(CultureInfo.InvariantCulture, "{0} {1} ({2:0.00}, {3:0.00}, {4:0.00}) renderer {5}{6} tag {7}",
			o.name, o.activeInHierarchy ? "active" : "inactive", p.x, p.y, p.z,
			o.renderer == null ? "none" : o.renderer.enabled ? "on" : "off",
			text == null ? "" : " text \"" + text.Text.Replace("\n", "\\n") + "\"", o.tag);
	}
}
