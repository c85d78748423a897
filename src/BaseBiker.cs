using UnityEngine;

/// <summary>
/// The rider every CT_Biker.bikerList entry names (added by type name): a ragdoll that stays
/// kinematic while riding and falls freely after a crash, and the rider's stance clips.
/// </summary>
public class BaseBiker : Biker {

	/// <summary>
	/// Every body of the skeleton becomes kinematic, so the pinned bones carry the rest. A model
	/// without ragdoll bodies gets one on the hips (with colliders on hips, body and head), so the
	/// rider still falls, as one piece.
	/// </summary>
	public override void handleRagdoll()
	{
		Rigidbody[] bodies = biker.GetComponentsInChildren<Rigidbody>();
		if (bodies.Length == 0)
		{
			root.gameObject.AddComponent<Rigidbody>();
			addCollider<BoxCollider>(root);
			addCollider<BoxCollider>(spine);
			addCollider<SphereCollider>(head);
			bodies = biker.GetComponentsInChildren<Rigidbody>();
		}
		foreach (Rigidbody body in bodies)
		{
			body.isKinematic = true;
			body.interpolation = RigidbodyInterpolation.Interpolate;
			body.collisionDetectionMode = CollisionDetectionMode.Continuous;
		}
	}

	void addCollider<T>(Transform bone) where T : Collider
	{
		if (bone != null && bone.GetComponent<Collider>() == null)
		{
			bone.gameObject.AddComponent<T>();
		}
	}

	/// <summary>
	/// Ragdoll on: the stance clip stops, the rider is taken off the bike's parent, and every bone
	/// body falls under gravity. CT_BikerAnimation.over then gives the hips the bike's speed.
	/// </summary>
	public override void over()
	{
		if (biker.animation != null)
		{
			biker.animation.Stop();
		}
		biker.transform.parent = null;
		foreach (Rigidbody body in biker.GetComponentsInChildren<Rigidbody>())
		{
			body.isKinematic = false;
			body.useGravity = true;
		}
	}

	/// <summary>
	/// The rider crouches into the riding stance.
	/// </summary>
	public override void startMove()
	{
		playStance(GlobalDefine.SQUAT_HIGH);
	}

	/// <summary>
	/// Past the finish the rider stands up.
	/// </summary>
	public override void stop()
	{
		playStance(GlobalDefine.STAND);
	}

	// The stance clips come with the model; a model without an Animation keeps its pose.
	void playStance(string clip)
	{
		if (biker != null && biker.animation != null)
		{
			biker.animation.Play(clip);
		}
	}
}
