/*
 * Runs a touch or mouse tutorial that types text letter by letter into a TypogenicText and reveals
 * and blinks two craft objects in turn. Update reads input each frame and steers the running
 * coroutines only through the shared fields skip, cancelCoroutine and phase. Setting skip makes a
 * typing coroutine show its whole text at once. The value of phase decides whether a press on the
 * red craft's collider starts the next step. Escape loads the Game scene at any time.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// Runs the tutorial as a chain of coroutines. Each step starts the next: TypeText, then TypeText2,
/// then BlinkRedCraft. A click on the red craft starts TypeText4, which then starts BlinkBlueCraft.
/// </summary>
public class TutorialScript : MonoBehaviour
{
	
	
	private GameObject crazyr;
	private GameObject crazyb;
	private GameObject tutTextObj;
	private CircleCollider2D crazyrCollider;
	private CircleCollider2D crazybCollider;
	/// <summary>
	/// Reused buffer for the pointer position. Start gives it a z of 10, which ScreenToWorldPoint
	/// reads as distance from the camera, and z is set to -1 after each conversion.
	/// </summary>
	private Vector3 mousePositionZ;
	private Rigidbody2D crazyrBody;
	/// <summary>
	/// Application.platform has a single value, so at most one flag becomes true. Update handles
	/// touches only for Android or iOS and the mouse only for Windows; other platforms get only the
	/// Escape check.
	/// </summary>
	private bool isAndroid = false;
	private bool isIOS = false;
	private bool isWindows = false;
	private TypogenicText tutorialText;
	private string fullText;
	private bool textWrited;
	/// <summary>
	/// Seconds between typed letters; each letter also waits one frame first.
	/// </summary>
	private float letterPause = 0.1f;
	/// <summary>
	/// Set by a press. Typing coroutines read it to finish their text at once, and blink coroutines
	/// read it to stop blinking and leave the craft shown.
	/// </summary>
	private bool skip;
	/// <summary>
	/// While true, a mouse press or hold only sets skip and returns before it moves or shows the
	/// red craft.
	/// </summary>
	private bool waitforMessage = true;
	private bool cancelCoroutine;
	/// <summary>
	/// Starts at 1. TypeText2 sets 2, BlinkRedCraft 3, TypeText4 4 and BlinkBlueCraft 5.
	/// </summary>
	private int phase = 1;
	
	// Use this for initialization
	void Start ()
	{
		// Get running system
		fullText = "WELCOME TO THE \nTRAINING CENTER. ";
		if (Application.platform == RuntimePlatform.Android)
		{
			isAndroid = true;
		}
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			isIOS = true;
		}
		
		if (Application.platform == RuntimePlatform.WindowsWebPlayer ||
			Application.platform == RuntimePlatform.WindowsPlayer )
		{
			isWindows = true;
		}
		
		
		//Get ufos	
		crazyr = GameObject.Find("crazyr");
		crazyb = GameObject.Find("crazyb");
		// Both craft start hidden with their colliders off, so the raycasts in Update cannot hit
		// them until a coroutine or a press enables them.
		crazyrCollider = crazyr.GetComponent<CircleCollider2D>();
		crazyrCollider.enabled = false;
		crazybCollider = crazyb.GetComponent<CircleCollider2D>();
		crazybCollider.enabled = false;
		mousePositionZ = new Vector3(0f,0f,10f);
		crazyr.renderer.enabled = false;
		crazyb.renderer.enabled = false;
		crazyrBody = crazyr.GetComponent<Rigidbody2D>();
		tutTextObj = GameObject.Find("tutorialtext");
		tutorialText = tutTextObj.GetComponent<TypogenicText>();
		tutorialText.Text = string.Empty;
	
		
		//Starting texting
		StartCoroutine(TypeText());		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Returns right after loading so no other input is handled this frame.
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			Application.LoadLevel("Game");
			return;
		}
		
		
		
		if (isAndroid || isIOS)
		{
			for(int i = 0; i< Input.touchCount; i++)
			{
				if( Input.GetTouch(i).phase == TouchPhase.Began)
				{
					// As with a click, a touch on the red craft in phase 3 advances; any other
					// touch requests a skip.
					RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position), Vector2.zero);
					if(hit.collider != null && hit.collider == crazyrCollider && phase == 3)
					{
						StartCoroutine(TypeText4());
						return;
					}
					skip = true;
					tutTextObj.renderer.enabled = false;
					crazyr.renderer.enabled = true;
					crazyrCollider.enabled = true;
					mousePositionZ.x = Input.GetTouch(i).position.x;
					mousePositionZ.y = Input.GetTouch(i).position.y;
					mousePositionZ = Camera.main.ScreenToWorldPoint(mousePositionZ);
					mousePositionZ.z = -1;
					crazyrBody.transform.position = mousePositionZ;
				}
				
		
				if (Input.GetTouch(i).phase == TouchPhase.Moved)
				{
					
					mousePositionZ.x = Input.GetTouch(i).position.x;
					mousePositionZ.y = Input.GetTouch(i).position.y;
					mousePositionZ = Camera.main.ScreenToWorldPoint(mousePositionZ);
					mousePositionZ.z = -1;
					crazyrBody.transform.position = mousePositionZ;
				}
				
				// Only a touch that ends while the craft is shown brings the text back, and acts
				// as a mouse release does.
				if (Input.GetTouch (i).phase == TouchPhase.Ended && crazyr.renderer.enabled) 
				{
					tutTextObj.renderer.enabled = true;
					crazyr.renderer.enabled = false;
					crazyrCollider.enabled = false;
					skip = false;
					if (phase == 3 || phase == 4)
					{
						cancelCoroutine = phase == 4;
						StartCoroutine(TypeText2());
					}
				}	
			}
		}
		
		if (isWindows) 
		{
			mousePositionZ.x = Input.mousePosition.x;
			mousePositionZ.y = Input.mousePosition.y;
			mousePositionZ = Camera.main.ScreenToWorldPoint(mousePositionZ);
			mousePositionZ.z = -1;
			if (Input.GetMouseButtonDown (0))
		{
				RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
				if(hit.collider != null && hit.collider == crazyrCollider && phase == 3)
				{
					StartCoroutine(TypeText4());
					return;
				}
			skip = true;
			if (waitforMessage) {return;}
			crazyrBody.transform.position = mousePositionZ;
			tutTextObj.renderer.enabled = false;
			crazyr.renderer.enabled = true;
			crazyrCollider.enabled = true;
		}
			
		if (Input.GetMouseButton(0)) 
				{
			if (waitforMessage) {return;}
			crazyrBody.transform.position = mousePositionZ;
		}
		else
		if (Input.GetMouseButtonUp (0)) 
		{
				// Release clears skip so the next press starts fresh. In phases 3 and 4 it also
				// restarts step 2, and in phase 4 it cancels the running TypeText4.
				tutTextObj.renderer.enabled = true;
				crazyr.renderer.enabled = false;
				crazyrCollider.enabled = false;
				skip = false;
			if (phase == 3 || phase == 4)
			{
				cancelCoroutine = phase == 4;
				StartCoroutine(TypeText2());
			}
		}
			
		}
	}
	
	/// <summary>
	/// Appends one letter per step and counts letters in i, so the last letter starts TypeText2
	/// after a 2-second pause and a clear. A skip shows the full text at once, then does the same
	/// hand-off and breaks the loop.
	/// </summary>
	IEnumerator TypeText ()
	{
		int i = 0;
		int length = fullText.Length;
		foreach(char letter in fullText.ToCharArray())
		{
			tutorialText.Text += letter;
			i++;
			if (skip == true) 
			{
				skip = false;
				tutorialText.Text = fullText;
				yield return new WaitForSeconds(2f);
				textWrited = true;
				tutorialText.Text = string.Empty;
				StartCoroutine(TypeText2());
				break;
			}
			
			if( i == length) 
			{
				yield return new WaitForSeconds(2f);
				textWrited = true;
				tutorialText.Text = string.Empty;
				StartCoroutine(TypeText2());
			}
			
			yield return 0;
			// With letterPause at 0.1, the 33 characters of the welcome text take about 3.3
			// seconds plus 33 frames to type.
			yield return new WaitForSeconds(letterPause);
		}
	}
	
	/// <summary>
	/// A release in phase 3 or 4 can start this again, which restarts the text from empty and sets
	/// phase back to 2. Both finishing paths show the red craft, enable its collider, wait half a
	/// second and then start BlinkRedCraft.
	/// </summary>
	IEnumerator TypeText2 ()
	{
		tutorialText.Text = string.Empty;
		fullText = "PLEASE PUT YOUR FIRST \nFINGER TO UFO. ";
		phase = 2;
		int i = 0;
		int length = fullText.Length;
		foreach(char letter in fullText.ToCharArray())
		{
			tutorialText.Text += letter;
			i++;
			if (skip == true) 
			{
				skip = false;
				tutorialText.Text = fullText;
				yield return new WaitForSeconds(2f);
				textWrited = true;
				crazyr.renderer.enabled = true;
				crazyrCollider.enabled = true;
				yield return new WaitForSeconds(0.5f);
				StartCoroutine(BlinkRedCraft());
				break;
			}
			if( i == length) 
			{
				yield return new WaitForSeconds(2f);
				textWrited = true;
				crazyr.renderer.enabled = true;
				crazyrCollider.enabled = true;
				yield return new WaitForSeconds(0.5f);
				StartCoroutine(BlinkRedCraft());
			}
			
			yield return 0;
			yield return new WaitForSeconds(letterPause);
		}
	}
	
	IEnumerator BlinkRedCraft ()
	{
		// Phase becomes 3 before the blink, so from here a press that raycasts onto the red
		// craft's collider starts TypeText4.
		phase = 3;
		int i = 0;
		// Four half-second steps go hidden, shown, hidden, shown, so the craft ends visible. A
		// skip ends the blink early with the craft shown and the text cleared.
		for (i = 0; i < 4; i++)
		{
			if (skip) 
			{
				tutorialText.Text = string.Empty;
				skip = false;
				crazyr.renderer.enabled = true;
				crazyrCollider.enabled = true;
				break;
			}
			switch (i)
			{
			case 0:
			crazyr.renderer.enabled = false;
			break;
			case 1:
			crazyr.renderer.enabled = true;
			break;
			case 2:
			crazyr.renderer.enabled = false;
			break;
			case 3:
			crazyr.renderer.enabled = true;
			crazyrCollider.enabled = true;
			skip = false;
			break;
			}

			yield return 0;
			yield return new WaitForSeconds(0.5f);
		}
	}
	
	IEnumerator TypeText4 ()
	{
		fullText = "NOW PUT YOUR SECOND FINGER \nTO SECOND UFO. ";
		tutorialText.Text = string.Empty;
		// In phase 4 the next release sets cancelCoroutine and restarts TypeText2, which undoes
		// this step.
		phase = 4;
		int i = 0;
		int length = fullText.Length;
		
		foreach(char letter in fullText.ToCharArray())
		{
			// Set only by a release in phase 4, while this runs; the final waits below check it too.
			if (cancelCoroutine) 
			{
				cancelCoroutine = false;
				break;
			}
			tutorialText.Text += letter;
			i++;
			if (skip == true) 
			{
				skip = false;
				tutorialText.Text = fullText;
				yield return new WaitForSeconds(2f);
				if (cancelCoroutine) { cancelCoroutine = false; break; }
				crazyb.renderer.enabled = true;
				crazybCollider.enabled = true;
				yield return new WaitForSeconds(0.5f);
				if (cancelCoroutine) { cancelCoroutine = false; break; }
				StartCoroutine(BlinkBlueCraft());
				break;
			}
			if( i == length) 
			{
				// Clears skip before the final waits, so a press made earlier in typing does not
				// carry into BlinkBlueCraft and end its blink at once.
				skip = false;
				yield return new WaitForSeconds(2f);
				if (cancelCoroutine) { cancelCoroutine = false; break; }
				crazyb.renderer.enabled = true;
				crazybCollider.enabled = true;
				yield return new WaitForSeconds(0.5f);
				if (cancelCoroutine) { cancelCoroutine = false; break; }
				StartCoroutine(BlinkBlueCraft());
			}
			yield return 0;
			yield return new WaitForSeconds(letterPause);
		}
	}
	
	/// <summary>
	/// The same blink as BlinkRedCraft, for the blue craft.
	/// </summary>
	IEnumerator BlinkBlueCraft ()
	{
		// Phase 5 is outside the checks for phases 3 and 4 in Update, so releases no longer
		// restart step 2 and pressing the red craft no longer starts TypeText4.
		phase = 5;
		int i = 0;
		for (i = 0; i < 4; i++)
		{
			if (skip) 
			{
				tutorialText.Text = string.Empty;
				skip = false;
				crazyb.renderer.enabled = true;
				crazybCollider.enabled = true;
				break;
			}
			switch (i)
			{
			case 0:
				crazyb.renderer.enabled = false;
				break;
			case 1:
				crazyb.renderer.enabled = true;
				break;
			case 2:
				crazyb.renderer.enabled = false;
				break;
			case 3:
				crazyb.renderer.enabled = true;
				crazybCollider.enabled = true;
				skip = false;
				break;
			}
			yield return 0;
			yield return new WaitForSeconds(0.5f);
		}
	}
	
	
	
}
