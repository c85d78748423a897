/*
 * Calls the biker's breakUp on any collision with this object's collider.
 */
using UnityEngine;

public class DieTrigger : MonoBehaviour {

	//车手
	public CT_Biker ct_biker;
  
  	void OnCollisionEnter(Collision other){
  		
  		//刹车
  		ct_biker.motorBiker.breakUp();
  	}
}
