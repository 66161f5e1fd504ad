/*
 * Shows a list of names that drifts steadily upward and can also be dragged up or down with one
 * finger; pressing Escape or tapping the back label loads the Extras scene. Start sets the back
 * label's text from the saved language, pins the label near the bottom-right corner of the screen
 * and places the full list at the bottom centre. Update applies the drag first and then the upward
 * drift, and both write to thanksPos, so the list keeps rising while it is being dragged.
 */
using UnityEngine;
using System.Collections;

public class ThanksScrollScript : MonoBehaviour {

	private float offset;

	/// <summary>
	/// World position that is written to the text every frame; it holds both the drag and the
	/// drift.
	/// </summary>
	private Vector3 thanksPos;
	private Vector3 mousePositionZ;
	/// <summary>
	/// Text y when the drag began; zero means no drag is anchored, and touch end resets it to zero.
	/// </summary>
	private float oldTextPos;
	private float oldMousey;

	public Rect viewArea;

	public GameObject back;
	public BoxCollider2D backCollider;
	public TypogenicText thanksText;
	public TypogenicText backText;
	private bool isAndroid;
	private bool isIOS;
	private bool isWindows;

	public AudioClip ufo;

	/// <summary>
	/// Drift in world units per second, so at 60 fps the list rises by about 0.0133 per frame.
	/// </summary>
	private float speed = 0.8f;

	private float letterPause = 0.1f;	
		
	private string thanksTextList = "Ada Lindqvist\nBora Venn\nCemre Holt\nDeniz Venn\nEmre Venn\nFeride Marsh Venn\nGizem Orla\nHale Trent\nIpek Dorne\nJale Brook\nKiraz Fenn\nLale Fenn\nMelis Crane\nNur Ashby\nEmre Pell\nOya Quill Ridge\nPelin Stroud\nRana Stroud\nSila Wren";

	private void Start () {
		if (Application.platform == RuntimePlatform.Android)
		{ 
			isAndroid = true;
		}
		
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{ 
			isIOS = true;
		}
		
		if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
		{ 
			isWindows = true;
		}
		 
		// An unknown code leaves the back label's text as it is, because ChangeLang has no default
		// case.
		string lang = PlayerPrefs.GetString("saved_language", "EN");
		ChangeLang(lang);

		thanksPos = new Vector3(0f,0f,0f);
		Vector3 backPos = new Vector3(Screen.width, 0.0f, 0.0f);
		
		backPos = Camera.main.ScreenToWorldPoint(backPos);
		// Screen point (width, 0) is the bottom-right corner; the label is moved left by half its
		// width plus 0.5 and up by its height plus 0.5.
		backPos.x = backPos.x - backText.renderer.bounds.size.x/2 - 0.5f;	
		backPos.y = backPos.y + backText.renderer.bounds.size.y + 0.5f;		
		backPos.z = -3.0f;		
		backText.transform.position = backPos;
		
		// A zero width means no area was set, so the whole screen is used.
		if (viewArea.width == 0) {
			viewArea = new Rect(0,0, Screen.width, Screen.height);
		}
		
		offset = viewArea.height;	
		thanksText.Text = string.Empty;

		Vector3 startPos = new Vector3(Screen.width/2, 0.0f, 0.0f);

		startPos = Camera.main.ScreenToWorldPoint(startPos);
		startPos.z = -1.0f;
		thanksText.transform.position = startPos;

		thanksText.Text = thanksTextList;

		thanksPos = startPos;
		thanksText.RebuildMesh();
	}

	private void Update () {
		
		if (Input.GetKeyDown(KeyCode.Escape))
		  {			  
				Application.LoadLevel ("Extras");
				return;
		  }
		  
		  if (Input.touchCount > 0) {
			
				if (Input.GetTouch(0).phase == TouchPhase.Began) {
					
					mousePositionZ.x = Input.GetTouch(0).position.x;
					mousePositionZ.y = Input.GetTouch(0).position.y; 
					mousePositionZ = Camera.main.ScreenToWorldPoint(mousePositionZ);
					mousePositionZ.z = -1.0f;
					
					// Anchors only when no drag is already in progress.
					if (oldTextPos == 0) {
						oldTextPos = thanksText.transform.position.y;
						oldMousey = mousePositionZ.y;
					}
					
					// A ray with zero direction works as a point test at the touch position.
					RaycastHit2D hit = Physics2D.Raycast(mousePositionZ, Vector2.zero);
					
					if(hit.collider == backCollider) {			                                        				
                    	Application.LoadLevel ("Extras");
					}
				} 
				
				else if (Input.GetTouch(0).phase == TouchPhase.Moved) {
					
					mousePositionZ.x = Input.GetTouch(0).position.x;
					mousePositionZ.y = Input.GetTouch(0).position.y; 
					
					mousePositionZ = Camera.main.ScreenToWorldPoint(mousePositionZ);
					mousePositionZ.z = -1.0f;

					// The text moves by the same amount as the finger: with an anchor at y 2 and
					// the finger moving from -1 to 0.5, y = 2 - (-1 - 0.5) = 3.5.
					thanksPos.y = oldTextPos - (oldMousey - mousePositionZ.y);
					thanksText.transform.position = thanksPos;					
				}

				else if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled) {
					oldTextPos = 0;
				}
			} 
      
       		offset = Time.deltaTime * speed;
       		thanksPos.y = thanksPos.y + offset;			
       		thanksText.transform.position = thanksPos;
	}
   
	IEnumerator TypeText() {
		
		Vector3 pos = new Vector3(0f,0f,0f);
		
		foreach (char letter in thanksTextList.ToCharArray())
		{
        		// Each newline raises the text by 1.2 so that earlier lines move up as new ones
        		// are typed.
        		if(letter == '\n') {
        			pos = thanksText.transform.position;
        			pos.y = pos.y + 1.2f;
					thanksText.transform.position = pos;
				}

 				thanksText.Text += letter;
        
        		yield return 0;
        		yield return new WaitForSeconds(letterPause);
		}
	}
	
	void ChangeLang(string lang) {
		switch(lang) {
			case "EN":
				backText.Text = "Back";
				break;
			case "TR":
				backText.Text = "Geri";
				break;
		}
	}
	
	IEnumerator changeLevel() {
        // The sound starts half a second before the scene changes.
        audio.PlayOneShot(ufo);
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel("Extras");
    }
}
