using UnityEngine;

public partial class MotorCollider : MonoBehaviour {

    public bool isContact = false;
	
	public Motor myMotor;

    public float high;

	
	/**物理运算*/
	void FixedUpdate (){
		if(!GameData.isFail){
			transform.position = myMotor.motorRigidbody.transform.position;
			transform.rotation = myMotor.motorRigidbody.transform.rotation;
            if (high < myMotor.motorRigidbody.transform.position.y)
            {
                high = myMotor.motorRigidbody.transform.position.y;
            }
	    }
	}

    void OnTriggerEnter(Collider other) {
        if (!GameData.isFail && !other.name.Contains("trigger"))
        {
            // A landing more than 2 units below the peak plays the drop sound scaled by fall/5, so
            // a 7-unit fall gives 1.4.
            if(high - myMotor.motorRigidbody.transform.position.y >2){
                myMotor.ct_motor.motorBiker.controler.myAudio.motorDropGround((high - myMotor.motorRigidbody.transform.position.y)/5);
            }
            isContact = true;
        }
    }
    void OnTriggerExit(Collider other) {
        if (!GameData.isFail && !other.name.Contains("trigger")) {
            isContact = false;
            // Reset the peak to the takeoff height so the next landing measures only this jump.
            high = myMotor.motorRigidbody.transform.position.y;
        }
    }
    void OnTriggerStay(Collider other) {
        if (!other.name.Contains("trigger")) {
            isContact = true;
        }
    }
}
