/*
 * Writes a fixed log message whenever anything enters its trigger or collider.
 */
using UnityEngine;

public class BombTrigger : MonoBehaviour {
	void OnTriggerEnter2D(Collider2D collider)
	{
		Debug.Log ("newPos");
	}
	void OnCollisionEnter2D(Collision2D collider)
	{	
		Debug.Log ("newPos");
	}
}
