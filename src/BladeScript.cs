/*
 * Works as a blade that reacts to trigger contacts by the tag of the other object. "CacSec"
 * objects are collected, "Player" objects are retagged "CacSec" and handed to their Invisible
 * component, and "mine" objects explode, score and launch a bullet and a life object. Scores,
 * sounds and the cactus, obstacle, bomb and bullet lists all live in the GameScript found in
 * Start. The blade destroys itself once no camera renders it.
 */
using UnityEngine;

public class BladeScript : MonoBehaviour {
	
	public GameObject boom;
	public GameObject floatObj;
	public GameObject lifeObj;
	public GameObject bulletObj;
	
	private GameObject scoreObj;
	private GameScript game;
	
	/// <summary>
	/// Returns the direction from (X1,Y1) to (X2,Y2) in degrees, in the range 0..360.
	/// </summary>
	public float GetAngle(float X1, float Y1, float X2, float Y2)
	{
		if(Y2 == Y1)
		{
			return X1 > X2 ? 180 : 0;
		}
		else if(X2 == X1)
		{
			return Y2 > Y1 ? 90 : 270;
		}
		
		// Ratio is dy/dx, so the result is measured from the x axis as in the cases above; for (0,0)
		// to (1,1) it gives 45.
		float tg = (Y2 - Y1) / (X2 - X1);
		// Atan returns radians, and multiplying by about 180/pi turns them into degrees.
		double angle = Mathf.Atan(tg) * 57.2958;
		// Atan only covers -90..90, so a target left of the start is shifted by 180 to reach the
		// other half-plane, and one below and to the right by 360 to stay in 0..360.
		if(X2 - X1 < 0)
		{
			angle += 180;
		}
		else if(Y2 - Y1 < 0)
		{
			angle += 360;
		}
		
		return (float) angle;
	}
	
	void Start ()
	{
		if (scoreObj == null) {
			scoreObj = GameObject.Find("Empty");
		}
		if (game == null && scoreObj!=null) {
			game = scoreObj.GetComponent<GameScript>();
		}
	}
	
	/// <summary>
	/// The GameScript is fetched in Start, so contacts before it is found, or with no "Empty"
	/// object at all, are ignored.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collider)
	{
		if (game == null) {
			return;
		}
		if (collider.gameObject.CompareTag ("CacSec")) {
			
			// Destroy only takes effect at the end of the frame, so the retag stops another blade
			// that touches the same cactus in this frame from scoring it again.
			collider.gameObject.tag = "Finish";
			if(game.gameOver)
			{
				Destroy (collider.gameObject);
				return;
			}
			game.PlayCactusSound();
			game.SetScore(1);
			game.mCacti.Remove(collider.gameObject);
			game.cactusPicked = true;
			string text = game.alienText.Text;
			if(text.Length>0)
			{
				// Each collected cactus removes the last character of the alien text. An empty
				// text stays empty.
				text = text.Substring(0,text.Length-1);
				game.alienText.Set (text);
			}
		
			Vector3 position = collider.transform.position;
			position.z = -7f;
			
			GameObject obj = (GameObject)Instantiate(floatObj, position, Quaternion.identity);
			Rigidbody2D body = obj.GetComponent<Rigidbody2D>();
			body.AddForce(new Vector2(0, 200));
			TypogenicText text1 = obj.GetComponent<TypogenicText>();
			text1.Text = "1";
			
			Destroy(obj, 2);
		
			Destroy (collider.gameObject);	
		}
		if (collider.gameObject.CompareTag ("Player"))
		{
			collider.gameObject.tag = "CacSec";
				
			Vector3 direction = collider.transform.position;
			Vector3 myPos = transform.position;
			direction = myPos - direction;
			direction.Normalize();
			
			Rigidbody2D body = collider.GetComponent<Rigidbody2D>();
			body.angularDrag = 1f;
			body.drag = 1f;
			// The "CacSec" check above runs before this one, so a player retagged here is only
			// collected on a later contact.
			collider.gameObject.GetComponent<Invisible>().SetPush(gameObject);
		}
		if (collider.gameObject.CompareTag ("mine"))
		{
			SendBullet (collider.gameObject);
			game.PlayBombSound();
			Vector3 position = collider.transform.position;
			position.z = -2f;
			Object exp = Instantiate(boom, position,collider.transform.rotation);
			game.mObstacles.Remove(collider.gameObject);
			game.mBombs.Remove(collider.gameObject);
			game.SetScore(1);
			
			position = collider.transform.position;
			position.z = -7f;

			GameObject obj = (GameObject)Instantiate(floatObj, position, Quaternion.identity);
			Rigidbody2D body = obj.GetComponent<Rigidbody2D>();
			body.AddForce(new Vector2(0, 200));
			TypogenicText text = obj.GetComponent<TypogenicText>();
			text.Text = "1";
					
			Destroy(obj, 2);
					
			Destroy(collider.gameObject);
			Destroy (exp, 1f);
			
			GameObject lifeObject = (GameObject)Instantiate(lifeObj, position, Quaternion.identity);
			Rigidbody2D body2 = lifeObject.GetComponent<Rigidbody2D>();
			// Aims the life object at the world origin. For example, a mine at (3,4,-7) gives
			// (-3,-4,0), which normalises to (-0.6,-0.8) and becomes a force of (-60,-80).
			position = new Vector3(0, 0, -7) - position;
			position.Normalize();
			body2.AddForce(new Vector2(position.x, position.y)*100);
		}
	}
	
	void OnCollisionEnter2D(Collision2D collider)
	{	
		
	}
	void SendBullet(GameObject obj)
	{
		Vector3 position = transform.position;
		position.z = -2f;
		
		GameObject newObj = (GameObject)Instantiate(bulletObj, position, Quaternion.identity);
		Rigidbody2D body = newObj.GetComponent<Rigidbody2D>();
			
		// The direction is taken in screen space, from the mine toward the blade, so the bullet
		// moves away from the mine. Setting z to -2 before normalising shortens the x and y parts
		// of the force.
		position = Camera.main.WorldToScreenPoint(position);
		int index = Random.Range (0, game.mActiveButtons.Count);
		Vector3 pointB = obj.transform.position;
		pointB = Camera.main.WorldToScreenPoint(pointB);
		Vector3 direction = position-pointB;
		direction.z = -2f;
		direction.Normalize();
		int force = 200;
		direction *= force;
		body.AddForce(direction);
		
		game.mBullets.Add(newObj);	
	}
	void OnBecameInvisible() {
		Destroy(gameObject);
	}
}
