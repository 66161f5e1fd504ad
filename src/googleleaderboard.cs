/*
 * Opens the Google Play Games leaderboard when a mouse press raycasts onto leaderCOllider, playing
 * the ufo clip first. If the player is not signed in, it activates the platform and authenticates.
 * On success it reports the stored high score and then shows the leaderboard. Start reads the
 * score once from PlayerPrefs under a key built from difficulty.
 */
using UnityEngine;
using GooglePlayGames;
public class googleleaderboard : MonoBehaviour
{
	public BoxCollider2D leaderCOllider;
	private int highScore;
	private string leaderboardid2fingers = "YOUR_LEADERBOARD_ID";
	private int difficulty = 2;
	private bool isAndroid = false;
	private bool isIOS = false;
	private bool isWindows = false;
	
	public AudioClip ufo;
	// Use this for initialization
	void Start ()
	{
		// With difficulty at 2 the key is saved_highScore2, and a missing key gives 0.
		highScore = PlayerPrefs.GetInt("saved_highScore" + difficulty.ToString()); 
		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown (0))
		{
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			if(hit.collider != null && hit.collider == leaderCOllider)
			{
				audio.PlayOneShot(ufo);
				GooglePlayGames.PlayGamesPlatform.Instance.SetDefaultLeaderboardForUI(leaderboardid2fingers);
				// An already signed-in player only sees the leaderboard, and no score is reported
				// on this path.
				if(GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated())
				{
					GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI();
				}
				else
				{
					GooglePlayGames.PlayGamesPlatform.Activate ();
					GooglePlayGames.PlayGamesPlatform.Instance.Authenticate(
					(bool success) => {
							if (success)
							{
							GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(highScore, leaderboardid2fingers, (bool scoresend)=>{});
							GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI();
							}
					});
				}
	
			}
		}
			
	}
}
