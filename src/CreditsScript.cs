/*
 * Credits screen. It shows a localised Back label near the bottom-right corner and returns to
 * Extras on Escape, or on a tap on the back collider after a short sound.
 */
using UnityEngine;
using System.Collections;

public class CreditsScript : MonoBehaviour {
	public AudioClip ufo;
	
	public GameObject back;
	
	public BoxCollider2D backCollider;
	
	public TypogenicText backText;
	
	void Start()
	{
		string lang = PlayerPrefs.GetString("saved_language", "EN");

		ChangeLang(lang);
		// Screen point (width, 0) is the bottom-right corner. The label is then moved inward by
		// half its width and up by its height, plus a 0.5 margin each way.
		Vector3 position = new Vector3(Screen.width, 0, 0);
		position = Camera.main.ScreenToWorldPoint(position);
		position.x -= backText.renderer.bounds.size.x/2 + 0.5f;
	
		position.y += backText.renderer.bounds.size.y + 0.5f;
	
		position.z = -3;
		
		backText.transform.position = position;
	}

	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("Extras");
			return;
		}
		if (Input.GetMouseButtonDown(0))
		{
			Vector2 touchPos = new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x,
			                               Camera.main.ScreenToWorldPoint(Input.mousePosition).y);

			// A zero direction makes the raycast a point test, finding the collider under the tap.
			RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);
			if (hit.collider == backCollider)
			{
				StartCoroutine(changeLevel());
			}
		}
	}
	/// <summary>
	/// Languages other than "EN" and "TR" leave the text as set in the scene.
	/// </summary>
	void ChangeLang(string lang)
	{
		switch (lang)
		{
		case "EN":
			backText.Text = "Back";
			break;
		case "TR":
			backText.Text = "Geri";
			break;
		}
	}
	IEnumerator changeLevel()
	{
		// The 0.5 s wait lets the sound be heard before the scene changes.
		audio.PlayOneShot(ufo);
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("Extras");
	}
}
