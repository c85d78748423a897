/*
 * Each frame pins this object to x = -1000 while copying the target's y and z.
 */
using UnityEngine;

public class FollowCamera : MonoBehaviour {
	public Transform target;
	void Start () {
		
	}
	
	void Update () {
		transform.position = new Vector3( - 1000, target.position.y, target.position.z);
	}
}
