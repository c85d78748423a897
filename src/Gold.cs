/*
 * Holds a single isCash flag, false by default, for its GameObject.
 */
using UnityEngine;

public class Gold : MonoBehaviour {
	
	
	public bool isCash = false;
	
}
