using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// State of one round on the play field: score, lives, the objects in play, and the figures saved
/// for the achievements and the leaderboard when the round ends.
/// </summary>
public class GameScript : MonoBehaviour {

	public AudioClip cactusSound;
	public AudioClip bombSound;

	public TypogenicText alienText;
	public TypogenicText scoreText;
	public TypogenicText shieldText;

	public bool gameOver;
	public bool cactusPicked;
	public bool bombExploded;
	public int shieldCount = 3;

	public List<GameObject> mCacti = new List<GameObject>();
	public List<GameObject> mObstacles = new List<GameObject>();
	public List<GameObject> mBombs = new List<GameObject>();
	public List<GameObject> mBullets = new List<GameObject>();
	public List<UFO> mActiveButtons = new List<UFO>();

	private int score;
	private int lifeItems;

	public void PlayCactusSound()
	{
		audio.PlayOneShot(cactusSound);
	}

	public void PlayBombSound()
	{
		audio.PlayOneShot(bombSound);
	}

	public void SetScore(int points)
	{
		score += points;
		scoreText.Text = score.ToString();
	}

	/// <summary>
	/// Shows the lives left; the first time they reach 0 the game is over and its figures are saved.
	/// </summary>
	public void SetShields(int count)
	{
		shieldCount = count;
		shieldText.Text = count.ToString();
		if (count > 0 || gameOver)
			return;

		gameOver = true;
		PlayerPrefs.SetInt("saved_playedGames", PlayerPrefs.GetInt("saved_playedGames", 0) + 1);
		if (score > PlayerPrefs.GetInt("saved_highScore2", 0))
			PlayerPrefs.SetInt("saved_highScore2", score);
		// Points reached without picking a cactus.
		if (!cactusPicked && score > PlayerPrefs.GetInt("saved_pointWpCactus", 0))
			PlayerPrefs.SetInt("saved_pointWpCactus", score);
		saveBombAchiev();
	}

	/// <summary>
	/// Every third life item caught gives back one life, never above 3.
	/// </summary>
	public void SetLife()
	{
		lifeItems++;
		if (lifeItems % 3 == 0 && shieldCount < 3)
			SetShields(shieldCount + 1);
	}

	/// <summary>
	/// Saves the points reached without a bomb exploding, while none has exploded this game.
	/// </summary>
	public void saveBombAchiev()
	{
		if (!bombExploded && score > PlayerPrefs.GetInt("saved_pointWExpBomb", 0))
			PlayerPrefs.SetInt("saved_pointWExpBomb", score);
	}
}
