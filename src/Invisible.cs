/*
 * Off-screen mines and bullets leave GameScript's lists and are destroyed, and life items are
 * destroyed. Any other object not tagged Finish and not being pulled drops one alien-text
 * character and costs a shield. After SetPush, FixedUpdate pulls the body toward a target, and the
 * target's disappearance scores the cactus as collected.
 */
using UnityEngine;

public class Invisible : MonoBehaviour {

	GameObject scoreObj;
	GameScript game;
	bool push;
	GameObject mPushObj;
	Rigidbody2D mBody;

	/// <summary>
	/// Start repeats this lookup, so it retries if Empty was not found yet.
	/// </summary>
	void Awake()
	{
		if (scoreObj == null) 
		{
			scoreObj = GameObject.Find("Empty");		
		}

		if (game == null && scoreObj != null) 
		{
			game = scoreObj.GetComponent<GameScript>();		
		}
	}

	void Start () 
	{

		if (scoreObj == null) 
		{
			scoreObj = GameObject.Find("Empty");		
		}

		if (game == null && scoreObj != null) 
		{
			game = scoreObj.GetComponent<GameScript>();		
		}

	}

	void OnBecameInvisible()
	{
		if(gameObject.CompareTag("mine"))
		{
			if(game.mBombs.Contains(gameObject))
				game.mBombs.Remove(gameObject);

			Destroy(this.gameObject);
			return;
		}

		if(gameObject.CompareTag("bullet"))
		{
			if(game.mBullets.Contains(gameObject))
				game.mBullets.Remove(gameObject);
			
			Destroy(this.gameObject);
			return;
		}
		
		if(gameObject.CompareTag("life"))
		{
			Destroy(this.gameObject);
			return;
		}

		if (push)
			return;

		if (gameObject.CompareTag("Finish"))
			return;
		
		if (game == null)
			return;

		game.mCacti.Remove (gameObject);

		string cacti = game.alienText.Text;

		// Drops one trailing character per cactus, so a length of 3 becomes 2; empty text is left
		// alone.
		if (cacti.Length > 0) 
		{
			cacti = cacti.Substring(0, cacti.Length - 1);
			game.alienText.Set(cacti);
		}

		if (this.gameObject.activeInHierarchy == false)
			return;
		
		Destroy (this.gameObject);
		
		game.shieldCount--;
		
		game.SetShields (game.shieldCount);
	
	}

	public void SetPush(GameObject pushObj)
	{
		// Only the first call takes effect.
		if (push)
			return;

		push = true;
		mPushObj = pushObj;
		mBody = this.gameObject.GetComponent<Rigidbody2D>();
	}

	void FixedUpdate()
	{
		if (push) {
			if (mPushObj) {
				Vector3 dir = mPushObj.transform.position - this.transform.position;
				dir.Normalize ();
				// Constant force of 200 along the unit direction, whatever the distance.
				mBody.AddForce (dir * 200);
			} else {
				push = false;
				game.mCacti.Remove (gameObject);
				
				string cacti = game.alienText.Text;
				
				if (cacti.Length > 0) {
					cacti = cacti.Substring (0, cacti.Length - 1);
					game.alienText.Set (cacti);
				}

				game.PlayCactusSound();

				game.SetScore (1);
				
				game.cactusPicked = true;

				if (this.gameObject.activeInHierarchy == false)
					return;
				
				Destroy (this.gameObject);

			}
		}
		
	}
}
