/*
 * A plain data holder with an object, its prefab, start and end positions, and a released flag.
 */
using UnityEngine;

public class UFO
{
	public GameObject obj;
	public GameObject prefabObj;
	
	public Vector3 StartPos;
	public Vector3 EndPos;
	
	public bool released;
}
