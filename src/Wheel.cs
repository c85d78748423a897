using UnityEngine;

/// <summary>
/// One wheel of the bike: its rigidbody, the joint that holds it on its fork or support, what it
/// touches, and the brake holds on its spin.
/// </summary>
public class Wheel : MonoBehaviour {

	//每个部件都只在Y-Z平面内运动，只绕X轴转动
	const RigidbodyConstraints PLANE = RigidbodyConstraints.FreezePositionX |
	                                   RigidbodyConstraints.FreezeRotationY |
	                                   RigidbodyConstraints.FreezeRotationZ;
	// Angular drag while unAllowRotatioin holds the wheel: at a 1/30 s step it takes the whole
	// spin away each step, so the wheel drags instead of rolling.
	const float HOLD_ANGULAR_DRAG = 30f;

	public Motor myMotor;
	public Rigidbody wheelRigidbody;
	//碰撞状态
	public bool isContact = false;
	public bool isOnGround = false;
	public Vector3 normal = Vector3.up;
	public Vector3 point;

	float freeAngularDrag;

	/// <summary>
	/// isBack is true for the back (driven) wheel; both wheels are set up alike. Call once: each
	/// call adds another Rigidbody.
	/// </summary>
	public void phyInit(bool isBack){
		//加刚体
		wheelRigidbody = gameObject.AddComponent<Rigidbody>();
		wheelRigidbody.constraints = PLANE;
		wheelRigidbody.interpolation = RigidbodyInterpolation.Interpolate;
		wheelRigidbody.collisionDetectionMode = CollisionDetectionMode.Continuous;
		freeAngularDrag = wheelRigidbody.angularDrag;
		// A wheel rolls on a sphere; a collider the model already has is kept.
		if(GetComponent<Collider>() == null){
			gameObject.AddComponent<SphereCollider>();
		}
	}

	/// <summary>
	/// Hangs the wheel on tran's rigidbody (the fork or the support) by its axle: no travel, and
	/// turning about X only.
	/// </summary>
	public void configurationJointAdd(Transform tran){
		ConfigurableJoint joint = gameObject.AddComponent<ConfigurableJoint>();
		joint.connectedBody = tran.rigidbody;
		joint.anchor = Vector3.zero;

		joint.xMotion = ConfigurableJointMotion.Locked;
		joint.yMotion = ConfigurableJointMotion.Locked;
		joint.zMotion = ConfigurableJointMotion.Locked;

		joint.angularXMotion = ConfigurableJointMotion.Free;
		joint.angularYMotion = ConfigurableJointMotion.Locked;
		joint.angularZMotion = ConfigurableJointMotion.Locked;
	}

	/// <summary>
	/// Locks the wheel outright (it slides instead of turning), until lockFreezeRotation.
	/// </summary>
	public void freezeRotation(){
		if(wheelRigidbody == null) return;
		wheelRigidbody.angularVelocity = Vector3.zero;
		wheelRigidbody.constraints = PLANE | RigidbodyConstraints.FreezeRotationX;
	}

	/// <summary>
	/// Ends freezeRotation: the wheel turns again.
	/// </summary>
	public void lockFreezeRotation(){
		if(wheelRigidbody == null) return;
		wheelRigidbody.constraints = PLANE;
	}

	/// <summary>
	/// Holds the wheel's spin (a dragging brake), until allowRotation. Called every step the
	/// brake is on.
	/// </summary>
	public void unAllowRotatioin(){
		if(wheelRigidbody == null) return;
		wheelRigidbody.angularVelocity = Vector3.zero;
		wheelRigidbody.angularDrag = HOLD_ANGULAR_DRAG;
	}

	/// <summary>
	/// Ends unAllowRotatioin: the wheel rolls freely again.
	/// </summary>
	public void allowRotation(){
		if(wheelRigidbody == null) return;
		wheelRigidbody.angularDrag = freeAngularDrag;
	}

	/// <summary>
	/// Back to a free wheel, whatever brake hold is on: throttle wins over the brake.
	/// </summary>
	public void inNormal(){
		lockFreezeRotation();
		allowRotation();
	}

	/// <summary>
	/// Like MotorBody, isContact follows the latest event. normal and point keep the last contact;
	/// isOnGround is true while the touched object is level ground (the Default layer), not a
	/// moving plate, lift or bucket.
	/// </summary>
	void OnCollisionEnter(Collision collision){
		touch(collision);
	}
	void OnCollisionStay(Collision collision){
		touch(collision);
	}
	void OnCollisionExit(Collision collision){
		isContact = false;
		isOnGround = false;
	}

	void touch(Collision collision){
		isContact = true;
		isOnGround = collision.gameObject != null && collision.gameObject.layer == LayerMask.NameToLayer("Default");
		if(collision.contacts != null && collision.contacts.Length > 0){
			normal = collision.contacts[0].normal;
			point = collision.contacts[0].point;
		}
	}
}
