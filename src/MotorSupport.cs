using UnityEngine;

public partial class MotorSupport : MonoBehaviour {
	
	public Rigidbody rigidBody;
    public HingeJoint joint;
    public float initAngularX;
	
	/// <summary>
	/// Hinges this support to tran's rigidbody. The anchor uses motorSupportAnthorX as Y and
	/// motorSupportAnthorY as Z.
	/// </summary>
	public void hingeJointAdd(Transform tran,Motor myMotor){
			
		joint = gameObject.AddComponent<HingeJoint>();
		joint.connectedBody = tran.rigidbody;
		joint.anchor = new Vector3(0 , myMotor.motorSupportAnthorX, myMotor.motorSupportAnthorY );
		//弹簧
		joint.useSpring = true;
		JointSpring jointSpring = new JointSpring();
		jointSpring.spring = myMotor.motorSupportSpring;
		joint.spring = jointSpring;
		//限制
		joint.useLimits = true;
		JointLimits jointLimits = new JointLimits();
		// Swing is capped at ±10 degrees with no bounce at either limit.
		jointLimits.min = -10;
		jointLimits.max = 10;
		jointLimits.minBounce = 0;
		jointLimits.maxBounce = 0;
		joint.limits = jointLimits;
	}
   

	
	public void phyInit(){
		// Records the starting X angle before physics moves the object.
		initAngularX = transform.localEulerAngles.x;
		// Setup is skipped when a rigidbody already exists, so repeated calls add no second
		// collider.
		if(gameObject.GetComponent<Rigidbody>() == null){
			rigidBody = gameObject.AddComponent<Rigidbody>();
			rigidBody.constraints = 	RigidbodyConstraints.FreezePositionX|
										RigidbodyConstraints.FreezeRotationY|
										RigidbodyConstraints.FreezeRotationZ;
			rigidBody.interpolation = RigidbodyInterpolation.Interpolate;//平滑插值
			rigidBody.collisionDetectionMode = CollisionDetectionMode.Continuous;//连续碰撞模式
			
			gameObject.AddComponent<MeshCollider>();
		}
	
	}
	
}
