using UnityEngine;

public partial class MotorBody : MonoBehaviour {

	public Rigidbody bodyRigidbody;
	public BoxCollider boxCollider;
    public bool isContact = false;

	public Motor myMotor = null;
	
	/// <summary>
	/// Call once per object: every call adds another Rigidbody and points myMotor at the given
	/// motor.
	/// </summary>
	public void phyInit(Motor myMotor){
		
		//加刚体
		bodyRigidbody = gameObject.AddComponent<Rigidbody>();
		//刚体参数配置
		//FreezeRotation
		bodyRigidbody.constraints = RigidbodyConstraints.FreezePositionX|
		                            RigidbodyConstraints.FreezeRotationY|
		                            RigidbodyConstraints.FreezeRotationZ;
		bodyRigidbody.interpolation = RigidbodyInterpolation.Interpolate;//平滑位移插值
		// Continuous detection stops the fast-moving body from passing through thin ground
		// colliders.
		bodyRigidbody.collisionDetectionMode = CollisionDetectionMode.Continuous;
		
		this.myMotor = myMotor;
	}

    /// <summary>
    /// isContact follows the latest event, so leaving one collider clears it while another still
    /// touches, until the next Stay sets it again.
    /// </summary>
    void OnCollisionEnter(Collision collision) {
        isContact = true;
    }
    void OnCollisionExit(Collision collision) {
        isContact = false;
    }
    void OnCollisionStay(Collision collision) {
        isContact = true;
    }

	public void addConfigurationJoint(Transform tran){
		
		ConfigurableJoint joint = gameObject.AddComponent<ConfigurableJoint>();
		joint.connectedBody = tran.rigidbody;
		joint.anchor = Vector3.zero;
		
		joint.xMotion = ConfigurableJointMotion.Locked;
		joint.yMotion = ConfigurableJointMotion.Limited;
		joint.zMotion = ConfigurableJointMotion.Limited;
		
		joint.angularXMotion = ConfigurableJointMotion.Locked;
		joint.angularYMotion = ConfigurableJointMotion.Locked;
		joint.angularZMotion = ConfigurableJointMotion.Locked;
		// A limit of 0 with a spring and damper pulls softly back to the anchor instead of
		// allowing free travel.
		SoftJointLimit softMassSpring = new SoftJointLimit();
		
		softMassSpring.bounciness = 0.0f;
		softMassSpring.limit = 0.0f;
		softMassSpring.damper = 5.0f;
		softMassSpring.spring = 120;
		
		joint.linearLimit = softMassSpring;
	}
	
}
