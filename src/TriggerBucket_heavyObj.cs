using UnityEngine;

/// <summary>
/// The heavy load in the bucket. It hangs still until the bike hits the plate (jointRotatePlate),
/// then drops onto it and throws the bike up. While it is in play GameData.isHeavyObj is set, so
/// CT_MotorCheck does not undo the sudden jump in the bike's speed.
/// </summary>
public class TriggerBucket_heavyObj : MonoBehaviour
{
	//跷板
	public JointMoveObj jointRotatePlate;

	//落下后算作在起作用的时间
	const float heavyTime = 3f;

	bool isDrop;

	/// <summary>
	/// mass is the load's weight. A name "x|mass" with a mass other than -1 replaces it, as the
	/// other level objects read theirs.
	/// </summary>
	public void createHeavyObj(float mass, Controler controler, string name)
	{
		string[] fields = name.Split(GlobalDefine.Seperator_Para_Array);
		if (fields.Length > 1 && Func.parseStr(fields[1]) != -1)
		{
			mass = Func.parseStr(fields[1]);
		}
		Rigidbody body = gameObject.AddComponent<Rigidbody>();
		body.mass = mass;
		body.useGravity = false;
		body.isKinematic = true;
		body.interpolation = RigidbodyInterpolation.Interpolate;
		// Same plane constraints as the bike and the moving objects.
		body.constraints = RigidbodyConstraints.FreezePositionX |
							RigidbodyConstraints.FreezeRotationZ |
							RigidbodyConstraints.FreezeRotationY;
		// On the moveObj layer the plate counts its hit as one that frees it.
		gameObject.layer = LayerMask.NameToLayer("moveObj");
	}

	void Update()
	{
		// The plate records the bike's first hit in isContact.
		if (!isDrop && jointRotatePlate != null && jointRotatePlate.isContact && !GameData.isFail)
		{
			isDrop = true;
			rigidbody.isKinematic = false;
			rigidbody.useGravity = true;
			GameData.isHeavyObj = true;
			Invoke("heavyObjEnd", heavyTime);
		}
	}

	void heavyObjEnd()
	{
		GameData.isHeavyObj = false;
	}
}
