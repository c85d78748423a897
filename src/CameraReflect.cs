/*
 * Every frame, or at once through updateNow, puts this object at the UI camera's world point for
 * reflectObj's position read as viewport coordinates.
 */
using UnityEngine;

public class CameraReflect : MonoBehaviour {
	public Camera myUiCamera;
	public GameObject reflectObj;
	
	void Update () {
		transform.position = myUiCamera.ViewportToWorldPoint(reflectObj.transform.position);
	}
	public void updateNow(){
		transform.position = myUiCamera.ViewportToWorldPoint(reflectObj.transform.position);
	}
}
