/*
 * Extras menu. It reads the saved language to label its buttons, places Back at the bottom-right
 * corner, and on a tap loads the scene of whichever of the five colliders lies under the pointer.
 * Escape goes straight to MainMenu, while a tap plays the ufo sound and loads the scene after 0.5
 * s.
 */
using UnityEngine;
using System.Collections;

public class ExtrasScript : MonoBehaviour {
	public GameObject thanks;
	public GameObject help;
	public GameObject credits;
	public GameObject achievs;
	public GameObject back;
	
	public BoxCollider2D thanksCollider;
	public BoxCollider2D helpCollider;
	public BoxCollider2D creditsCollider;
	public BoxCollider2D achievsCollider;
	public BoxCollider2D backCollider;
	
	public TypogenicText backText;
	public TypogenicText helpText;
	public TypogenicText achievText;
	public TypogenicText creditsText;
	public TypogenicText thnxText;
	
	public AudioClip ufo;
	
	void Start()
	{
		string lang = PlayerPrefs.GetString("saved_language", "EN");

		ChangeLang(lang);
		Vector3 position = new Vector3(Screen.width, 0, 0);
		position = Camera.main.ScreenToWorldPoint(position);
		// The back object sits half its width left of the right edge and its height above the
		// bottom, each plus 0.5.
		position.x -= back.renderer.bounds.size.x/2 + 0.5f;
		
		position.y += back.renderer.bounds.size.y + 0.5f;
		
		position.z = -3;
		
		back.transform.position = position;
	
	}

	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("MainMenu");
			return;
		}
		if (Input.GetMouseButtonDown(0))
		{
			Vector2 touchPos = new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x,
			                               Camera.main.ScreenToWorldPoint(Input.mousePosition).y);
			
			RaycastHit2D hit = Physics2D.Raycast(touchPos, Vector2.zero);
			// Taps on empty space or on colliders not listed below do nothing.
			if (hit.collider != null)
			{
				if (hit.collider == thanksCollider)
				{
					StartCoroutine(changeLevel("Thanks"));
				}
				else if (hit.collider == helpCollider)
				{
					StartCoroutine(changeLevel("Help"));
				}
				else if (hit.collider == creditsCollider)
				{
					StartCoroutine(changeLevel("Credits"));
				}
				else if (hit.collider == achievsCollider)
				{
					StartCoroutine(changeLevel("Achievs"));
				}
				else if (hit.collider == backCollider)
				{
					StartCoroutine(changeLevel("MainMenu"));
				}
			}
		}
	}
	/// <summary>
	/// Turkish labels are longer, so the thanks and credits labels get smaller sizes. Any other
	/// language keeps the scene's labels and sizes.
	/// </summary>
	void ChangeLang(string lang)
	{
		switch (lang)
		{
		case "EN":
			backText.Text = "Back";
			thnxText.Text = "Thanks";
			thnxText.Size = 11f;
			helpText.Text = "Help";
			creditsText.Text = "Credıts";
			creditsText.Size = 11f;
			achievText.Text = "Achıevements";
			break;
		case "TR":
			backText.Text = "Geri";
			thnxText.Text = "Teşekkürler";
			thnxText.Size = 9f;
			helpText.Text = "Yardım";
			creditsText.Text = "Yapanlar";
			creditsText.Size = 10f;
			achievText.Text = "Başarılar";
			break;
		}
	}

	IEnumerator changeLevel(string lvlName)
	{
		audio.PlayOneShot(ufo);
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(lvlName);
	}
}
