/*
 * Holds a tutorial step state, which starts as acc.
 */
using UnityEngine;

public class CT_Teach : MonoBehaviour {
	public STATE myState;
	public enum STATE{
		acc,
		brake,
		pitchUp,
		pitchDown,
		raise,
		flame
	}
	
	void Start () {
		myState = STATE.acc;
	}
	
	void Update () {
	
	}
}
