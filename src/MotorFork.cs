using UnityEngine;

public partial class MotorFork : MonoBehaviour {
	
	public Rigidbody rigidBody;

    //前后叉配置
    public void configurationJointAdd(Transform tran, Motor myMotor,bool isBack){
		ConfigurableJoint joint = gameObject.AddComponent<ConfigurableJoint>();
		
		joint.connectedBody = tran.rigidbody;
			
		joint.anchor = Vector3.zero;
		joint.xMotion = ConfigurableJointMotion.Locked;
		joint.yMotion = ConfigurableJointMotion.Limited;
		joint.zMotion = ConfigurableJointMotion.Locked;
		
		joint.angularXMotion = ConfigurableJointMotion.Locked;
		joint.angularYMotion = ConfigurableJointMotion.Locked;
		joint.angularZMotion = ConfigurableJointMotion.Locked;
	
		joint.linearLimit = myMotor.forkInertia;	
	}
	
	/**物理初始化*/
	
	public void phyInit(Motor myMotor){
		rigidBody = gameObject.AddComponent<Rigidbody>();
		// Uses the same plane constraints as the body, so the fork stays in the Y-Z plane with
		// pitch only.
		rigidBody.constraints = RigidbodyConstraints.FreezePositionX|
								RigidbodyConstraints.FreezeRotationY|
								RigidbodyConstraints.FreezeRotationZ;
		rigidbody.interpolation = RigidbodyInterpolation.Interpolate;
		rigidBody.collisionDetectionMode = CollisionDetectionMode.Continuous;
		
		
	    // The motor's fork drag damps fork motion.
	    rigidBody.drag = myMotor.motorForkDrag;
	
		// The collider shape comes from this object's mesh.
		gameObject.AddComponent<MeshCollider>();
	}
}
