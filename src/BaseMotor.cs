using UnityEngine;

/// <summary>
/// The bike every CT_Motor.motorList entry names (added by type name). Motor does the loading,
/// the parts and the riding forces; this class fills in the drive state and the last physics step.
/// </summary>
public class BaseMotor : Motor
{
	/// <summary>
	/// The engine drives the back wheel: CT_Motor calls this every physics step while the throttle
	/// is held and the back wheel is on the ground, just before addForce.
	/// </summary>
	public override void startRotate()
	{
		isRotate = true;
	}

	/// <summary>
	/// The back wheel runs free: throttle released, or the back wheel off the ground.
	/// </summary>
	public override void endRotate()
	{
		isRotate = false;
	}

	/// <summary>
	/// The last step of addMotoPhysics, once every part has its rigidbody and joint and its mass:
	/// settings shared by the whole bike. setMotorUnMove runs right after.
	/// </summary>
	public override void motorWholePhysicsInit()
	{
		Rigidbody[] parts = { motorRigidbody, motorSupportRigidbody, frontForkRigidbody, backWheelRigidbody, frontWheelRigidbody };
		foreach (Rigidbody part in parts)
		{
			// Every part starts at rest, under gravity.
			part.useGravity = true;
			part.velocity = Vector3.zero;
			part.angularVelocity = Vector3.zero;
		}
		// The back support swings on its hinge like the fork slides, so it gets the fork's drag
		// (it already weighs what the fork weighs).
		motorSupportRigidbody.drag = motorForkDrag;

		// The rider's weight bodies stay in the bike's plane like the parts, and may still turn
		// about X, since torQue turns them with the bike.
		hipsY.rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
		hipsZ.rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;

		isRotate = false;
	}
}
