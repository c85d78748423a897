/*
 * Tracks airtime, flips, downhill runs and sudden velocity jumps once motorStartMove sets isStart.
 * Update measures airtime and counts flips from the body rotation, and both award nitro fuel
 * through GamingStorageData.addFlamePush and update the UI. FixedUpdate speeds the bike on slopes
 * and undoes abrupt z-velocity changes. Flips in one airborne stretch collect in the two lists and
 * are flushed into per-jump totals on landing.
 */
using System.Collections.Generic;
using UnityEngine;

public class CT_MotorCheck : MonoBehaviour
{
	public Controler controler;
	public Motor myMotor;
	public bool isStart;
	public bool middleIsInAir;
	public float startDot;
	public bool isForward;
	public float pitchDownTime;
	public float pitchUpTime;
	public float startTime;
	/// <summary>
	/// One entry per flip in the current airborne stretch; the count becomes that jump's total.
	/// </summary>
	public List<int> forwardRotationCountList = new List<int>();
	public List<int> negaviteRotationCountList = new List<int>();
	/// <summary>
	/// inAirStartTime marks the start of the stretch, while inAirFlameStartTime advances each frame
	/// so fuel is granted in steps.
	/// </summary>
	public float inAirStartTime;
	public float inAirFlameStartTime;
	public bool isInAir;
	public bool isTrueInAir;
	private Vector3 oldVel;
	private bool isInFans;
	
	/// <summary>
	/// Airborne means no contact on either wheel, the body or the box collider, and not inside a
	/// fan. The landing branch runs on every grounded frame: it re-queues the label hide and
	/// flushes the lists, which adds nothing when they are empty.
	/// </summary>
	public void checkAirTime()
	{
		for (int i = 0; i < this.controler.ct_game.scene.fanList.Count; i++)
		{
			if (this.controler.ct_game.scene.fanList[i].isInFans)
			{
				this.isInFans = true;
				break;
			}
			this.isInFans = false;
		}
		if (!this.myMotor.frontWheel.isContact && !this.myMotor.backWheel.isContact && !this.myMotor.motorBody.isContact && !this.myMotor.motorBoxCollider.isContact && !this.isInFans)
		{
			if (!this.isInAir)
			{
				this.isInAir = true;
				this.inAirStartTime = Time.time;
				this.inAirFlameStartTime = Time.time;
			}
		}
		else
		{
			if (this.isTrueInAir)
			{
				GamingStorageData.inAirTime += Time.time - this.inAirStartTime;
				GamingStorageData.inAirTimeOnce.Add(Time.time - this.inAirStartTime);
			}
			this.checkRotateCountOnce();
			// In the tutorial the bike's first drop to the ground after the tilt step brings up the nitro tips.
			if (GameData.isTeach && this.controler.teachUI.myState == TeachUI.STATE.TitlToNitroTips && !this.controler.teachUI.isFirstDropGround)
			{
				this.controler.teachUI.isFirstDropGround = true;
				this.controler.teachUI.NitroTipsStart();
			}
			base.Invoke("delayUnDisplayInAirTime", 2f);
			this.isInAir = false;
			this.isTrueInAir = false;
		}
		if (this.isInAir)
		{
			if (Time.time - this.inAirStartTime > AdjustData.limitInAirTime)
			{
				this.isTrueInAir = true;
			}
			if (this.isTrueInAir)
			{
				// Keeps the airtime label visible while airborne; the hide queued on landing fires
				// 2 s later.
				base.CancelInvoke("delayUnDisplayInAirTime");
				this.controler.gameUIController.displayInAirTime(Time.time - this.inAirStartTime);
				// Grants fuel for the time since the last frame, so an airtime of
				// maxInAirTimeToMaxFlameTime grants maxFlameTime in total.
				GamingStorageData.addFlamePush((Time.time - this.inAirFlameStartTime) / AdjustData.maxInAirTimeToMaxFlameTime * AdjustData.maxFlameTime);
				this.inAirFlameStartTime = Time.time;
			}
		}
	}

	/// <summary>
	/// Acts only when coasting on both wheels with |vz| of at least 0.4. It scales velocity by 1 +
	/// fixedDeltaTime × k × 1.6, where k runs from 3 to 6 across pitch 10–80° moving +z, or
	/// 350–280° moving -z. Example: x = 45 and dt = 0.02 give k = 4.5 and a factor of 1.144.
	/// </summary>
	public void checkIsDownhill()
	{
		if (!this.controler.ct_motor.isAccrate && !this.controler.ct_motor.isDeAccrate && !this.controler.ct_motor.isPitchDown && !this.controler.ct_motor.isPitchUp && this.controler.ct_motor.myMotor.frontWheel.isContact && this.controler.ct_motor.myMotor.backWheel.isContact && Mathf.Abs(this.controler.ct_motor.myMotor.motorRigidbody.velocity.z) >= 0.4f)
		{
			float x = this.controler.ct_motor.myMotor.motorRigidbody.transform.eulerAngles.x;
			float maxBoost = 6f;
			if (x >= 10f && x <= 80f && this.controler.ct_motor.myMotor.motorRigidbody.velocity.z > 0f)
			{
				this.controler.ct_motor.myMotor.motorRigidbody.velocity = this.controler.ct_motor.myMotor.motorRigidbody.velocity * (Time.fixedDeltaTime * ((x - 10f) / 70f * maxBoost / 2f + maxBoost / 2f) * 1.6f + 1f);
			}
			if (x >= 280f && x <= 350f && this.controler.ct_motor.myMotor.motorRigidbody.velocity.z < 0f)
			{
				this.controler.ct_motor.myMotor.motorRigidbody.velocity = this.controler.ct_motor.myMotor.motorRigidbody.velocity * (Time.fixedDeltaTime * ((350f - x) / 70f * maxBoost / 2f + maxBoost / 2f) * 1.6f + 1f);
			}
		}
	}

	/// <summary>
	/// Restores the previous velocity when z velocity jumps by more than 35 in one step. oldVel is
	/// not refreshed while skipped, so the first check afterwards compares against the velocity
	/// from before.
	/// </summary>
	public void checkIsGetStuck()
	{
		if (!GamingStorageData.isFlamePushing && !GameData.isHeavyObj)
		{
			if (Mathf.Abs(this.controler.ct_motor.myMotor.motorRigidbody.velocity.z - this.oldVel.z) > 35f)
			{
				this.controler.ct_motor.myMotor.motorRigidbody.velocity = this.oldVel;
			}
			this.oldVel = this.controler.ct_motor.myMotor.motorRigidbody.velocity;
		}
	}

	/// <summary>
	/// Uses the dot of the body rotation with identity. A dot in (0.5, 0.95) or its negative range
	/// arms a flip while airborne, resetting the timers on each frame in that band. A flip counts
	/// when the dot reaches the opposite band past ∓0.4 while still airborne. Contact while in
	/// either 0.3–0.4 band cancels it.
	/// </summary>
	public void checkIsRotate()
	{
		if (this.myMotor == null)
		{
			this.myMotor = this.controler.ct_motor.myMotor;
		}
		float startDotMin = 0.5f;
		float startDotMax = 0.95f;
		float[,] dropBands = new float[,]
		{
			{
				0.3f,
				0.4f
			},
			{
				-0.4f,
				-0.3f
			}
		};
		float endDotMin = -1f;
		float endDotMax = -0.4f;
		float dot = Quaternion.Dot(this.myMotor.motorRigidbody.rotation, Quaternion.identity);
		if (!this.myMotor.backWheel.isContact && !this.myMotor.frontWheel.isContact && !this.myMotor.motorBody.isContact && !this.isInFans)
		{
			if (dot < startDotMax && dot > startDotMin)
			{
				this.middleIsInAir = true;
				this.startDot = 1f;
				this.startTime = Time.time;
				this.pitchUpTime = (this.pitchDownTime = 0f);
			}
			if (dot < -startDotMin && dot > -startDotMax)
			{
				this.middleIsInAir = true;
				this.startDot = 0f;
				this.startTime = Time.time;
				this.pitchUpTime = (this.pitchDownTime = 0f);
			}
		}
		if (this.middleIsInAir)
		{
			for (int i = 0; i < 2; i++)
			{
				if (dot < dropBands[i, 1] && dot > dropBands[i, 0] && this.startDot == 1f && (this.myMotor.backWheel.isContact || this.myMotor.frontWheel.isContact || this.myMotor.motorBody.isContact || this.isInFans))
				{
					this.middleIsInAir = false;
				}
				if (dot > -dropBands[i, 1] && dot < -dropBands[i, 0] && this.startDot == 0f && (this.myMotor.backWheel.isContact || this.myMotor.frontWheel.isContact || this.myMotor.motorBody.isContact || this.isInFans))
				{
					this.middleIsInAir = false;
				}
			}
			if (this.myMotor.ct_motor.isPitchUp)
			{
				this.pitchUpTime += Time.time - this.startTime;
				this.startTime = Time.time;
			}
			if (this.myMotor.ct_motor.isPitchDown)
			{
				this.pitchDownTime += Time.time - this.startTime;
				this.startTime = Time.time;
			}
			if ((this.startDot == 1f && dot > endDotMin && dot < endDotMax) || (this.startDot == 0f && dot < -endDotMin && dot > -endDotMax))
			{
				if (!this.myMotor.backWheel.isContact && !this.myMotor.frontWheel.isContact && !this.myMotor.motorBody.isContact && !this.isInFans)
				{
					this.isForward = false;
					// The direction is forward when more pitch-down than pitch-up time built up
					// during the flip.
					if (this.pitchUpTime < this.pitchDownTime)
					{
						this.isForward = true;
					}
					this.controler.gameUIController.displsyRatateCount(1, this.isForward);
					if (this.isForward)
					{
						GamingStorageData.forwardRotationCount++;
						this.forwardRotationCountList.Add(1);
					}
					else
					{
						GamingStorageData.negativeRotationCount++;
						this.negaviteRotationCountList.Add(1);
					}
					// Each flip grants maxFlameTime / maxRotateCountToMaxFlameTime of fuel.
					GamingStorageData.addFlamePush(AdjustData.maxFlameTime / AdjustData.maxRotateCountToMaxFlameTime);
				}
				// Ends tracking whether or not the flip was counted, so landing in the end band
				// scores nothing.
				this.middleIsInAir = false;
				if (GameData.isTeach)
				{
					this.controler.teachUI.titlTipsEnd();
				}
			}
		}
	}

	/// <summary>
	/// Pushes this jump's flip counts into the per-jump totals and empties the lists for the next
	/// jump.
	/// </summary>
	public void checkRotateCountOnce()
	{
		int count = this.forwardRotationCountList.Count;
		if (count != 0)
		{
			GamingStorageData.forwardRotationCountOnce.Add(count);
		}
		count = this.negaviteRotationCountList.Count;
		if (count != 0)
		{
			GamingStorageData.negativeRotationCountOnce.Add(count);
		}
		this.forwardRotationCountList.Clear();
		this.negaviteRotationCountList.Clear();
	}

	public void delayUnDisplayInAirTime()
	{
		this.controler.gameUIController.unDisplayInAirTime();
	}
	
	private void FixedUpdate()
	{
		if (this.isStart && !GameData.isFail && !GameData.isOver)
		{
			this.checkIsDownhill();
			this.checkIsGetStuck();
		}
	}

	public void reset()
	{
		this.middleIsInAir = false;
		this.isInAir = false;
		this.isTrueInAir = false;
		this.isStart = false;
		this.oldVel = Vector3.zero;
		this.isInFans = false;
	}

	private void Start()
	{
		// Caches the motor; checkIsRotate fetches it again if it is still null.
		this.myMotor = this.controler.ct_motor.myMotor;
		this.forwardRotationCountList.Clear();
	}
	private void Update()
	{
		if (this.isStart && !GameData.isFail && !GameData.isOver)
		{
			this.checkAirTime();
			this.checkIsRotate();
		}
	}
}
