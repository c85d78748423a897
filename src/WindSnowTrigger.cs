using UnityEngine;

/// <summary>
/// One end of a snow-wind zone. The bike entering the start marker starts the wind, entering the
/// end marker stops it; while it blows the bike is pushed along z by force each physics step and
/// the wind's snow follows the bike. The two markers are partners (windSnowTrigger) and the
/// start one holds the state.
/// </summary>
public class WindSnowTrigger : BaseTrigger
{
	//风力: 加速度 (负为逆风)
	public float force;

	//是否起点
	public bool isTriggerStart;

	//是否逆向风
	public bool isNegativeDirectionSnowWind;

	//风雪特效
	public GameObject particle;

	//配对的另一端
	public WindSnowTrigger windSnowTrigger;

	bool isBlowing;

	/// <summary>
	/// The start marker starts the wind, the end marker stops it. The triggers stay, so riding
	/// back through the zone works again.
	/// </summary>
	public override void trigger()
	{
		WindSnowTrigger start = isTriggerStart ? this : windSnowTrigger;
		if (start != null)
		{
			start.blow(isTriggerStart);
		}
	}

	// The bike entering a marker, as the other triggers take it.
	void OnTriggerEnter(Collider collider)
	{
		if (GameData.isStart && isUse && !GameData.isFail && collider.gameObject.layer == LayerMask.NameToLayer("motor"))
		{
			trigger();
		}
	}

	void blow(bool on)
	{
		isBlowing = on;
		if (particle != null)
		{
			particle.active = on;
			if (on) followMotor();
		}
	}

	void FixedUpdate()
	{
		if (!isBlowing) return;
		if (GameData.isOver || GameData.isFail)
		{
			blow(false);
			return;
		}
		// An acceleration along z: -2 holds the bike back, 0.5 helps it on.
		ct_game.controler.ct_motor.myMotor.addForce(new Vector3(0, 0, force));
	}

	void Update()
	{
		if (isBlowing && particle != null)
		{
			followMotor();
		}
	}

	/// <summary>
	/// The snow sits 10 units upwind of the bike: ahead for a head wind, behind for a tail wind.
	/// </summary>
	void followMotor()
	{
		float z = isNegativeDirectionSnowWind ? 10f : -10f;
		particle.transform.position = ct_game.controler.ct_motor.myMotor.motorRigidbody.transform.position + new Vector3(0, 2f, z);
	}
}
