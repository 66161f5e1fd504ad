/*
 * Draws screen-wide labels every GUI pass: a start prompt while noFingers is true, as Start sets
 * it, then score and highest lines placed by their styles and small offsets.
 */
using UnityEngine;

public class GameTextsScript : MonoBehaviour {
	public GUIStyle mTextStyle;
	public GUIStyle mTextStyle2;
	public GUIStyle mTextStyle3;

	public bool noFingers;

	// Use this for initialization
	void Start () {
		noFingers = true;
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnGUI()
	{
		if(noFingers)
			GUI.Label(new Rect(0, 0, Screen.width, Screen.height), "Press 2 Fingers to start", mTextStyle);

		GUI.Label(new Rect(-10, 10, Screen.width, Screen.height), "Score: 0", mTextStyle2);

		GUI.Label(new Rect(-30, 60, Screen.width, Screen.height), "Highest: 0", mTextStyle3);

	}

}
