// Plain stand-in for the TypogenicText text renderer plug-in: it keeps the text and its size and
// gives the object's renderer the bounds of the text instead of building a mesh.
using System.Linq;
using UnityEngine;

public class TypogenicText : MonoBehaviour
{
	/// <summary>World units per character and per line at Size 1.</summary>
	private const float Scale = 0.1f;

	private string mText = string.Empty;

	private float mSize = 1f;

	public string Text
	{
		get { return mText; }
		set { mText = value; RebuildMesh(); }
	}

	public float Size
	{
		get { return mSize; }
		set { mSize = value; RebuildMesh(); }
	}

	public void Set(string text)
	{
		Text = text;
	}

	/// <summary>The bounds: the longest line and the line count, times Size.</summary>
	public void RebuildMesh()
	{
		string[] lines = (mText ?? string.Empty).Split('\n');
		if (renderer != null)
		{
			renderer.size = new Vector3(lines.Max(l => l.Length) * mSize * Scale, lines.Length * mSize * Scale, 0f);
		}
	}
}
