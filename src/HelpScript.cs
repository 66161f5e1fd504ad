/*
 * Runs a five-page help screen. Start applies the language saved under saved_language, shows page
 * 0 and pins the back label near the lower right of the view. Each click is hit-tested against
 * three colliders. Next and prev step helpPage between 0 and 4, swapping the picture and text and
 * playing a sound. Back or Escape return to the Extras scene.
 */
using UnityEngine;
using System.Collections;

public class HelpScript : MonoBehaviour {

	/// <summary>
	/// Defaults used only when the saved language is neither EN nor TR; with no match, helpShield2
	/// stays empty and page 1 shows no text.
	/// </summary>
	private string helpShield = "THIS ICON SHOWS YOUR NUMBER OF LIVES.\nWHEN YOU MAKE A WRONG MOVE YOU LOSE A LIFE.\nWHEN YOU LOSE ALL YOUR LIVES, GAME IS OVER."; 
	private string helpShield2 = string.Empty; 
	private string helpUFO = "WHEN AN UFO APPEARS.\nRELEASE YOUR FINGER FROM THE SAME COLORED UFO \nAND PUT OVER THIS UFO.\nBEFORE TIME OUT!"; 
	private string helpCactus = "WHEN YOU SEE THIS ICON  ç  AT TOP OF YOUR SCREEN.\nA NEW CACTUS OR CACTI WILL APPEAR.\nYOU HAVE TO COLLECT THEM WITH YOUR UFOS.\nOTHERWISE YOU CAN LOSE A LIFE!"; 
	private string helpBomb = "DON'T HIT THE BOMB!\nWHEN YOU HIT A BOMB YOU ALSO LOSE A LIFE.";

	public AudioClip ufo;

	public GameObject back;
	public GameObject mShield;
	public GameObject mUfo;
	public GameObject mCactus;
	public GameObject mBomb;
	public GameObject nextObj;

	public BoxCollider2D backCollider;
	public BoxCollider2D nextCollider;
	public BoxCollider2D prevCollider;

	public TypogenicText mText;
	public TypogenicText mNextText;
	public TypogenicText prevText;
	public TypogenicText backText;


	/// <summary>
	/// Page index 0 to 4 (0 and 1 shield, 2 UFO, 3 cactus, 4 bomb); every transition must set
	/// pictures, text and this value together.
	/// </summary>
	private int helpPage = 0;

	// Use this for initialization
	void Start () 
	{
		string lang = PlayerPrefs.GetString("saved_language","EN");
		ChangeLang(lang);



		// Page 0 has no previous page, so the prev label starts hidden until next leaves page 0.
		prevText.renderer.enabled = false;
		mText.Text = helpShield;

		Vector3 pos = new Vector3(Screen.width,0,0);
		pos = Camera.main.ScreenToWorldPoint(pos);
		
		// Half the label's width plus 0.5 in from the right edge, its height plus 0.5 above the
		// bottom; an edge at x=5, y=-3 with a 2 by 1 label gives 3.5, -1.5.
		pos.x = pos.x - backText.renderer.bounds.size.x/2f - 0.5f;
		pos.y = pos.y + backText.renderer.bounds.size.y + 0.5f;
		pos.z = -3;

		backText.transform.position = pos;

		// GetComponentsInChildren includes the object's own renderer, so this hides the UFO
		// picture as well as its particles until page 2.
		SetParticlesEnabled(mUfo, false);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("Extras");
			return;
		}

		if(Input.GetMouseButtonDown(0))
		{
			// A zero direction turns the raycast into a point test, returning the collider under
			// the click or a null collider.
			RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);

			if (hit.collider == backCollider)
			{
				StartCoroutine(changeLevel());
			}

			if (hit.collider == nextCollider)
			{
				// Going from page 0 to 1 keeps the shield shown and only changes its text.
				switch(helpPage)
				{
				case 0:

					mShield.renderer.enabled = true;
					mText.Text = helpShield2;
					helpPage = 1;
					prevText.renderer.enabled = true;
					audio.PlayOneShot(ufo);
					break;
				case 1:
					mShield.renderer.enabled = false;
					mUfo.renderer.enabled = true;
					SetParticlesEnabled(mUfo,true);
					mText.Text = helpUFO;
					helpPage = 2;
					audio.PlayOneShot(ufo);
					break;
				case 2:
					mUfo.renderer.enabled = false;
					SetParticlesEnabled(mUfo,false);
					mCactus.renderer.enabled = true;
					mText.Text = helpCactus;
					helpPage = 3;
					audio.PlayOneShot(ufo);
					break;
				case 3:
					mCactus.renderer.enabled = false;
					mBomb.renderer.enabled = true;
					mText.Text = helpBomb;
					helpPage = 4;
					// Hiding the label leaves its collider active, so later next clicks land in
					// case 4, which does nothing.
					nextObj.renderer.enabled = false;
					audio.PlayOneShot(ufo);
					break;
				case 4:

					break;

				}
			}


			if (hit.collider == prevCollider)
			{
				switch(helpPage)
				{
				case 4:
					mBomb.renderer.enabled = false;
					mCactus.renderer.enabled = true;
					mText.Text = helpCactus;
					helpPage = 3;
					nextObj.renderer.enabled = true;
					audio.PlayOneShot(ufo);
					break;
				case 3:
					mCactus.renderer.enabled = false;
					mUfo.renderer.enabled = true;
					SetParticlesEnabled(mUfo,true);
					mText.Text = helpUFO;
					helpPage = 2;
					audio.PlayOneShot(ufo);
					break;
				case 2:
					mUfo.renderer.enabled = false;
					SetParticlesEnabled(mUfo,false);
					mShield.renderer.enabled = true;
					mText.Text = helpShield2;
					helpPage = 1;
					audio.PlayOneShot(ufo);
					break;
				case 1:
					// The shield stays visible on page 0, so only the text changes.
					mShield.renderer.enabled = true;
					mText.Text = helpShield;
					helpPage = 0;
					prevText.renderer.enabled = false;
					audio.PlayOneShot(ufo);
					break;
				case 0:

					break;
				
				}
			}
		}
		 
	
	}
		
	void ChangeLang(string lang)
	{

		// Any other code matches no case, leaving the default texts and the labels' existing text.
		switch(lang)
		{
		case "EN":
			backText.Text = "Back";
			mNextText.Text = "Next";
			mNextText.Size = 10f;
			prevText.Text = "Prev";
			prevText.Size = 10f;
			helpShield = "Thıs Icon Shows Your Number Of Lıves.\nWhen You Make A Wrong Move You Lose A Lıfe.\nWhen You Lose All Your Lıves, Game Is Over.";
			helpShield2 = "When You Destroy A Bomb Wıth Your UFO's Shıeld.\nA Lıfe Item Wıll Appear.\nIf You Collect 3 Lıfe Items.\nYou Wıll Gaın A Lıfe."; 
			helpUFO = "When An UFO Appears.\nRelease Your Fınger From The Same Colored UFO \nAnd Put Over Thıs UFO.\nBefore Tıme Out!";
			helpCactus = "When You See Thıs Icon  $  At Top Of Your Screen.\nA New Cactus Or Cactı Wıll Appear.\nYou Have To Collect Them Wıth Your UFOs.\nOtherwıse You Can Lose A Lıfe!";
			helpBomb = "Don't Hıt The Bomb!\nWhen You Hıt A Bomb You Also Lose A Lıfe.";
			break;
		case "TR":
			backText.Text = "Geri";
			mNextText.Text = "Sonraki";
			mNextText.Size = 8f;
			prevText.Text = "Önceki";
			prevText.Size = 8f;
			helpShield = "Bu Sembol Kaç Canın Olduğunu Gösterir.\nYanlış Bir Hareket Yapınca Bir Can Kaybedersin.\nBütün Canlarını Kaybedince, Oyun Biter.";
			helpShield2 = "UFO nun Zırhıyla Bir Bombayı Patlattığında.\nBomba Bir Can Objesi Bırakır.\nEğer Bu Objelerden 3 Tane Toplarsan.\nBir Can Kazanırsın."; 
			helpUFO = "Bir UFO Göründüğünde.\nAyni Renkteki UFOdan Parmağını Kaldır \nVe Zaman Dolmadan Önce \nBu UFOya Koy.";
			helpCactus = "Ekranın üst kısmında  $  bu sembolü gördüğün zaman.\nYeni Bir Kaktüs Veya Kaktüsler Geliyor Demektir.\nUFOlarınla Onları Toplamalısın.\nYoksa Can Kaybedersin!";
			helpBomb = "Bombalara Çarpma!\nBombaya Çarptığında da Can Kaybedersin.";
			break;
		
		}

	}

	/// <summary>
	/// Waits half a second so the click sound plays before the scene is replaced.
	/// </summary>
	IEnumerator changeLevel()
	{
		audio.PlayOneShot(ufo);
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("Extras");
	}

	public void SetParticlesEnabled(GameObject obj,bool enabled)
	{
		Renderer[] children = obj.GetComponentsInChildren<Renderer>();
		foreach(Renderer r in children)
		{
			r.enabled = enabled;
		}
		
	}

}
