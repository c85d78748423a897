/*
 * Drives one bike's physics and its rider state from input flags. init builds the bike: listInit
 * fills the type-name table, chooseMotor adds that component, the Motor builds itself, and
 * limbsInit hands its anchor transforms to the rider animation. The input methods (startAcc,
 * startBrake, startPitchUp/Down, startFlamePush, raise) mostly set flags and call motorStartMove.
 * FixedUpdate reads those flags to apply thrust, braking, pitching, nitro fuel drain, ground
 * pressing and pushes that free a stuck bike. When GameData.isGravity is set, gravityCheck takes
 * pitch from ct_acceleration.titl instead of the pitch buttons, and reset clears state and
 * destroys the built bike so init can run again.
 */
using System;
using UnityEngine;

public class CT_Motor : MonoBehaviour
{
	public GameObject motor;
	public Motor myMotor;
	public GameObject motorParent;
	public Motor_Biker motorBiker;
	/// <summary>
	/// Pitch strength passed to pitchUp/pitchDown: 1 from the buttons, or the magnitude of
	/// ct_acceleration.titl under tilt control, with pitch-down values made positive.
	/// </summary>
	public float titl;
	/// <summary>
	/// Time base for pitching; FixedUpdate passes Time.time minus this to pitchUp/pitchDown, and it
	/// restarts when the matching wheel lands.
	/// </summary>
	public float startPitchTime;
	/// <summary>
	/// flamePushAllTime is the fuel held when the burn began, flamePushTime is the start time, and
	/// the two percents are curve samples from the previous and current step.
	/// </summary>
	public float flamePushAllTime;
	public float flamePushTime;
	public float flamePushLastPercent;
	public float flamePushNewPercent;
	public bool isStart;
	public bool isAccrate;
	public float accAccrateTime;
	public float lastAccrateTime;
	public bool isDeAccrate;
	public bool isPitchUp;
	public bool isPitchDown;
	public bool isFlamePush;
	public bool isBackWheelIsContact;
	public bool isFrontWheelIsContact;
	/// <summary>
	/// Tilt direction last applied by gravityCheck: 0 level, 1 up, 2 down. While the tilt keeps the
	/// same direction, commonStart* skip zeroing the coefficient and re-sampling wheel contact.
	/// </summary>
	public int gravityState;
	public bool isCanRaise = true;
	/// <summary>
	/// 240 samples, replaced in otherInit by the parsed curve; FixedUpdate indexes it by the
	/// fraction of the burn already elapsed.
	/// </summary>
	public float[] flamePushCuve = new float[240];
	/// <summary>
	/// Component type names indexed by GameData.motorIndex; listInit fills entries 0 to 4.
	/// </summary>
	private string[] motorList = new string[AdjustData.MOTOR_ALL_NUMBER];
	/// <summary>
	/// isTruckCount counts consecutive stuck steps; isTruckAddCount counts stuck episodes until
	/// invokeClearTruckAddCount clears it.
	/// </summary>
	private int isTruckCount;
	private int isTruckAddCount;
	private bool isInvokeTruck;
	/// <summary>
	/// Rigidbody position from the previous physics step, used by checkIsTruck; reset seeds it 0.5
	/// above the checkpoint start.
	/// </summary>
	private Vector3 oldPosition = new Vector3(0f, 0.5f, 0f);
	/// <summary>
	/// Scale of the self-levelling torque in simulateMotorUsingOtherForce, chosen by motorIndex in
	/// otherInit.
	/// </summary>
	private float autoAddQue;
	
	/// <summary>
	/// Returns -1 when the squared y/z separation is at or below distance, so distance acts as a
	/// squared threshold; x is ignored. Otherwise it returns the squared separation divided by
	/// 0.0625, capped at 4. Example: a y offset of 0.2 gives 0.04 &gt; 0.005, so 0.04 / 0.0625 =
	/// 0.64.
	/// </summary>
	public float checkIsBoundOfBound(Vector3 old, Vector3 now, float distance)
	{
		float pull = -1f;
		if ((old.y - now.y) * (old.y - now.y) + (old.z - now.z) * (old.z - now.z) > distance)
		{
			pull = ((old.y - now.y) * (old.y - now.y) + (old.z - now.z) * (old.z - now.z)) / 0.0625f;
			if (pull > 4f)
			{
				pull = 4f;
			}
		}
		return pull;
	}
	
	/// <summary>
	/// Treats the bike as stuck when its y or z speed exceeds 8 but it moved under 0.03 in both y
	/// and z since the last step. More than 3 stuck steps in a row push it forward. Each episode
	/// that ends adds to isTruckAddCount, which is cleared 2 s later; from the third episode inside
	/// that window, release also pushes.
	/// </summary>
	public void checkIsTruck()
	{
		if (Mathf.Abs(this.myMotor.motorRigidbody.velocity.y) > 8f || Mathf.Abs(this.myMotor.motorRigidbody.velocity.z) > 8f)
		{
			if (Mathf.Abs(this.myMotor.motorRigidbody.transform.position.y - this.oldPosition.y) < 0.03f && Mathf.Abs(this.myMotor.motorRigidbody.transform.position.z - this.oldPosition.z) < 0.03f)
			{
				this.isTruckCount++;
				if (this.isTruckCount > 3)
				{
					// Push equals 0.8 of the bike's weight along its forward axis, e.g. mass 100
					// and gravity -9.81 give 784.8.
					this.myMotor.motorRigidbody.AddForce(this.myMotor.motorRigidbody.transform.forward.normalized * this.myMotor.motorAllMass * Mathf.Abs(Physics.gravity.y) * 0.8f);
				}
			}
			else if (this.isTruckCount != 0)
			{
				this.isTruckCount = 0;
				this.isTruckAddCount++;
				this.isInvokeTruck = true;
				base.Invoke("invokeClearTruckAddCount", 2f);
				if (this.isTruckAddCount > 2)
				{
					this.myMotor.motorRigidbody.AddForce(this.myMotor.motorRigidbody.transform.forward.normalized * this.myMotor.motorAllMass * Mathf.Abs(Physics.gravity.y) * 0.8f);
				}
			}
		}
		// Stored on every call, even below the speed threshold, so the next comparison is always
		// against the previous step.
		this.oldPosition = this.myMotor.motorRigidbody.position;
	}

	
	/// <summary>
	/// Adds the component by type name from motorList, so listInit must run first; teach mode
	/// always takes entry 4.
	/// </summary>
	public void chooseMotor()
	{
		if (GameData.isTeach)
		{
			this.myMotor = (this.motor.AddComponent(this.motorList[4]) as Motor);
		}
		else
		{
			this.myMotor = (this.motor.AddComponent(this.motorList[GameData.motorIndex]) as Motor);
		}
	}
	
	public void commonEndPitchDown()
	{
		this.motorBiker.controler.ct_bikerAnimation.endPitchDown();
		this.isPitchDown = false;
	}

	
	public void commonEndPitchUp()
	{
		this.motorBiker.controler.ct_bikerAnimation.endPitchUp();
		this.isPitchUp = false;
	}

	/// <summary>
	/// Snapshots wheel contact so simulateMotorUsingOtherForce can spot the front wheel landing;
	/// calling motorStartMove means tilting alone also starts the run.
	/// </summary>
	public void commonStartPitchDown()
	{
		if (this.gravityState != 2)
		{
			this.myMotor.usePitchDownOnGroundCoefficient = 0f;
			this.isFrontWheelIsContact = (this.myMotor.frontWheel.isContact);
			this.isBackWheelIsContact = (this.myMotor.backWheel.isContact);
		}
		this.startPitchTime = Time.time;
		this.motorBiker.controler.ct_bikerAnimation.startPitchDown(this.titl);
		this.motorStartMove();
		this.isPitchDown = true;
	}

	public void commonStartPitchUp()
	{
		if (this.gravityState != 1)
		{
			this.myMotor.usePitchUpOnGroundCoefficient = 0f;
			this.isFrontWheelIsContact = (this.myMotor.frontWheel.isContact);
			this.isBackWheelIsContact = (this.myMotor.backWheel.isContact);
		}
		this.startPitchTime = Time.time;
		this.motorBiker.controler.ct_bikerAnimation.startPitchUp(this.titl);
		this.motorStartMove();
		this.isPitchUp = true;
	}
	
	/// <summary>
	/// Applies a force opposite the velocity once per grounded wheel, so with both wheels down it
	/// is applied twice. It does nothing during nitro or after the run ends.
	/// </summary>
	public void dropAccInNotDriving()
	{
		if (!this.isFlamePush && !GameData.isOver && !GameData.isFail)
		{
			if (this.myMotor.backWheel.isContact)
			{
				this.myMotor.addForce(-this.myMotor.motorRigidbody.velocity);
			}
			if (this.myMotor.frontWheel.isContact)
			{
				this.myMotor.addForce(-this.myMotor.motorRigidbody.velocity);
			}
		}
	}

	public void endAcc()
	{
		if (this.isAccrate)
		{
			this.motorBiker.controler.myAudio.stopSound(Audio.STATE_AUDIO_NAME.MOTOR_START);
			// Read by startAcc to decide whether to play the boom sound on the next throttle
			// press.
			this.lastAccrateTime = Time.time;
			this.isAccrate = false;
			this.motorBiker.controler.ct_audio.endMotorPitch();
		}
	}

	public void endBrake()
	{
		if (this.isDeAccrate)
		{
			this.myMotor.frontWheel.lockFreezeRotation();
			this.myMotor.backWheel.allowRotation();
			this.isDeAccrate = false;
			this.motorBiker.controler.ct_bikerAnimation.endPitchDown();
		}
	}

	/// <summary>
	/// Undoes startFlamePush and restores pitchMax from the oldPitchMax saved there; over and stop
	/// call it even when no burn is active.
	/// </summary>
	public void endFlamePush()
	{
		GamingStorageData.isFlamePushing = false;
		this.isFlamePush = false;
		this.motorBiker.controler.followMotor.endFlameShake();
		this.motorBiker.controler.gameUIController.shakeDisappear();
		this.myMotor.motorFlamePushParticle.end();
		this.myMotor.motorGasParticle.start();
		this.motorBiker.controler.myAudio.stopSound(Audio.STATE_AUDIO_NAME.MOTOR_NOTIR);
		this.motorBiker.controler.myAudio.pitchMax = this.motorBiker.controler.myAudio.oldPitchMax;
	}

	/// <summary>
	/// Ignored under tilt control, where gravityCheck owns the pitch flags; endPitchUp follows the
	/// same rule.
	/// </summary>
	public void endPitchDown()
	{
		if (this.isPitchDown && !GameData.isGravity)
		{
			this.commonEndPitchDown();
		}
	}

	public void endPitchUp()
	{
		if (this.isPitchUp && !GameData.isGravity)
		{
			this.commonEndPitchUp();
		}
	}
	
	/// <summary>
	/// The idle sound is requested on every step with neither throttle nor brake held, and all bike
	/// physics waits for ct_game.isGetReady. Braking applies only when the throttle is not also
	/// held, and pitch down wins when both pitch flags are set.
	/// </summary>
	private void FixedUpdate()
	{
		if (!this.isAccrate && !this.isDeAccrate)
		{
			this.motorBiker.controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.MOTOR_NOT_ACC);
		}
		if (this.motorBiker.controler.ct_game.isGetReady)
		{
			if (!GameData.isOver && !GameData.isFail)
			{
				this.simulateMotorUsingOtherForce();
				this.checkIsTruck();
			}
			if (!GameData.isFail)
			{
				this.holdMotor();
			}
			if (this.isAccrate)
			{
				if (this.myMotor.backWheel.isContact)
				{
					this.myMotor.startRotate();
					this.myMotor.addForce();
				}
				else
				{
					this.myMotor.endRotate();
				}
			}
			else
			{
				this.dropAccInNotDriving();
				this.myMotor.endRotate();
			}
			if (this.isDeAccrate && !this.isAccrate)
			{
				this.myMotor.brake();
			}
			if (this.isDeAccrate)
			{
				if (this.myMotor.frontWheel.isContact)
				{
					this.motorBiker.controler.ct_bikerAnimation.endPitchDown();
				}
				else if (this.myMotor.backWheel.isContact)
				{
					this.motorBiker.controler.ct_bikerAnimation.startPitchDown(0.8f);
				}
			}
			if (this.isPitchDown)
			{
				this.myMotor.pitchDown(Time.time - this.startPitchTime, this.titl);
			}
			if (this.isPitchUp && !this.isPitchDown)
			{
				this.myMotor.pitchUp(Time.time - this.startPitchTime, this.titl);
			}
			if (this.isFlamePush)
			{
				if (Time.time - this.flamePushTime < this.flamePushAllTime)
				{
					// Maps the elapsed share of the burn to a curve index from 0 to 239, e.g.
					// allTime 4 s and 1 s elapsed give 0.25 × 240 = 60.
					this.flamePushNewPercent = this.flamePushCuve[(int)((Time.time - this.flamePushTime) / this.flamePushAllTime * 240f)];
					// Drains the curve's rise since the last step times the starting fuel, so a
					// curve rising from 0 to 1 drains exactly the starting amount over the burn.
					GamingStorageData.reduceFlamePush((this.flamePushNewPercent - this.flamePushLastPercent) * this.flamePushAllTime);
					this.flamePushLastPercent = this.flamePushNewPercent;
				}
				else
				{
					// Once the burn time has passed, the whole remaining amount is passed in one
					// step, so the zero check below can end the burn.
					GamingStorageData.reduceFlamePush(GamingStorageData.flamePushTime);
				}
				if (GamingStorageData.flamePushTime == 0f)
				{
					this.endFlamePush();
				}
				// The push is still applied on the step the burn ends.
				this.myMotor.flamePush();
			}
			this.gravityCheck();
		}
	}

	/// <summary>
	/// Runs only under tilt control, outside fail or over, outside the listed teach steps, and when
	/// checkCanGet allows. Tilt has a dead zone of ±0.1: 0.3 pitches up at strength 0.3, and -0.5
	/// pitches down with titl set to 0.5.
	/// </summary>
	public void gravityCheck()
	{
		if (GameData.isGravity && !GameData.isFail && !GameData.isOver && (!GameData.isTeach || this.motorBiker.controler.teachUI.myState != TeachUI.STATE.Acc) && (!GameData.isTeach || this.motorBiker.controler.teachUI.myState != TeachUI.STATE.Brake) && (!GameData.isTeach || this.motorBiker.controler.teachUI.myState != TeachUI.STATE.AccToBrake) && (!GameData.isTeach || this.motorBiker.controler.teachUI.myState != TeachUI.STATE.BrakeToTitl) && (!GameData.isTeach || this.motorBiker.controler.teachUI.myState != TeachUI.STATE.Nitro) && (!GameData.isTeach || this.motorBiker.controler.teachUI.myState != TeachUI.STATE.Handle) && this.motorBiker.controler.ct_acceleration.checkCanGet())
		{
			this.titl = this.motorBiker.controler.ct_acceleration.titl;
			if (this.titl > 0.1f)
			{
				if (GameData.isTeach && this.motorBiker.controler.teachUI.myState == TeachUI.STATE.Titl)
				{
					this.motorBiker.controler.teachUI.titlEnd();
				}
				// Clears the opposite flag first, because FixedUpdate lets pitch down override
				// pitch up.
				this.isPitchDown = false;
				this.commonStartPitchUp();
				this.gravityState = 1;
			}
			else if (this.titl < -0.1f)
			{
				if (GameData.isTeach && this.motorBiker.controler.teachUI.myState == TeachUI.STATE.Titl)
				{
					this.motorBiker.controler.teachUI.titlEnd();
				}
				this.titl = -this.titl;
				this.isPitchUp = false;
				this.commonStartPitchDown();
				this.gravityState = 2;
			}
			else
			{
				// Keeps the pitch-down pose while braking with only the rear wheel on the ground,
				// matching the brake animation in FixedUpdate.
				if (!this.isDeAccrate || this.myMotor.frontWheel.isContact || !this.myMotor.backWheel.isContact)
				{
					this.commonEndPitchDown();
				}
				this.commonEndPitchUp();
				this.gravityState = 0;
			}
		}
	}

	/// <summary>
	/// After the start, it pulls each wheel rigidbody back toward its anchor transform when
	/// checkIsBoundOfBound reports an offset. The impulse is direction × mass × 4 × pull, e.g. pull
	/// 0.64 with mass 2 gives 5.12.
	/// </summary>
	public void holdMotor()
	{
		if (this.isStart)
		{
			float pull = this.checkIsBoundOfBound(this.myMotor.frontWheel.rigidbody.transform.position, this.myMotor.frontWheelTransform.position, 0.005f);
			if (pull != -1f)
			{
				Vector3 direction;
				direction = this.myMotor.frontWheelTransform.position - this.myMotor.frontWheel.rigidbody.transform.position;
				direction = direction.normalized;
				this.myMotor.frontWheel.rigidbody.AddForce(direction * this.myMotor.frontWheel.rigidbody.mass * 4f * pull, ForceMode.Impulse);
			}
			pull = this.checkIsBoundOfBound(this.myMotor.backWheel.rigidbody.transform.position, this.myMotor.backWheelTransform.position, 0.005f);
			if (pull != -1f)
			{
				Vector3 direction = this.myMotor.backWheelTransform.position - this.myMotor.backWheel.rigidbody.transform.position;
				direction = direction.normalized;
				this.myMotor.backWheel.rigidbody.AddForce(direction * this.myMotor.backWheel.rigidbody.mass * 4f * pull, ForceMode.Impulse);
			}
		}
	}
	/// <summary>
	/// Order matters: chooseMotor reads motorList, and limbsInit reads transforms that only exist
	/// after createMotor and buildMotor.
	/// </summary>
	public void init()
	{
		this.listInit();
		this.chooseMotor();
		this.myMotor.createMotor(this.motorParent, this);
		this.myMotor.buildMotor();
		this.limbsInit();
		this.otherInit();
	}

	public void invokeClearTruckAddCount()
	{
		this.isInvokeTruck = false;
		this.isTruckAddCount = 0;
	}

	public void limbsInit()
	{
		this.motorBiker.controler.ct_bikerAnimation.leftFootPosition = this.myMotor.leftFoots;
		this.motorBiker.controler.ct_bikerAnimation.rightFootPosition = this.myMotor.rightFoots;
		this.motorBiker.controler.ct_bikerAnimation.leftHandPosition = this.myMotor.leftHand;
		this.motorBiker.controler.ct_bikerAnimation.rightHandPosition = this.myMotor.rightHand;
		this.motorBiker.controler.ct_bikerAnimation.motorBodyPosition = this.myMotor.motorHipsBody;
		this.motorBiker.controler.ct_bikerAnimation.hipsYPosition = this.myMotor.hipsY;
		this.motorBiker.controler.ct_bikerAnimation.hipsZPosition = this.myMotor.hipsZ;
		this.motorBiker.controler.ct_bikerAnimation.headLookAtPosition = this.myMotor.head;
		this.motorBiker.controler.ct_bikerAnimation.pitchUp = this.myMotor.pitchUpTran;
		this.motorBiker.controler.ct_bikerAnimation.pitchDown = this.myMotor.pitchDownTran;
		this.motorBiker.controler.ct_bikerAnimation.myMotor = this.myMotor;
		// Moves the hipsY anchor onto the rider's current hips position.
		this.motorBiker.controler.ct_bikerAnimation.hipsYPosition.position = this.motorBiker.controler.ct_bikerAnimation.hips.position;
		this.motorBiker.controler.ct_bikerAnimation.hipsYCloneDown = this.myMotor.hipsYCloneDown;
		this.motorBiker.controler.ct_bikerAnimation.hipsYCloneUp = this.myMotor.hipsYCloneUp;
		this.motorBiker.controler.ct_bikerAnimation.hipsZCloneBack = this.myMotor.hipsZCloneBack;
		this.motorBiker.controler.ct_bikerAnimation.hipsZCloneFront = this.myMotor.hipsZCloneFront;
		this.motorBiker.controler.ct_bikerAnimation.hipsOrg = this.myMotor.hipsOrg;
	}

	public void listInit()
	{
		this.motorList[0] = "BaseMotor";
		this.motorList[1] = "BaseMotor";
		this.motorList[2] = "BaseMotor";
		this.motorList[3] = "BaseMotor";
		this.motorList[4] = "BaseMotor";
	}

	/// <summary>
	/// Invoked 1.2 s after stop, so FixedUpdate keeps braking the bike once it is past the goal.
	/// </summary>
	public void motorReachGoal()
	{
		this.isDeAccrate = true;
	}

	/// <summary>
	/// One-shot guard: the first input of any kind starts the run and the rider systems, and later
	/// calls do nothing until reset clears isStart.
	/// </summary>
	public void motorStartMove()
	{
		if (!this.isStart)
		{
			this.isStart = true;
			GameData.isStart = true;
			this.motorBiker.controler.ct_motorCheck.isStart = true;
			this.myMotor.motorGasParticle.start();
			this.myMotor.motorStartMove();
			this.motorBiker.controler.ct_game.playerStart();
			this.motorBiker.controler.ct_biker.myBiker.startMove();
			this.motorBiker.controler.ct_bikerAnimation.startMove();
			GamingStorageData.isStartPlay = false;
		}
	}

	public void otherInit()
	{
		// Replaces the default 240-slot array with the parsed curve that FixedUpdate indexes.
		this.flamePushCuve = Func.parseCurve(this.motorBiker.controler.curve.flushPushCuve);
		if (GameData.motorIndex == 1)
		{
			this.autoAddQue = 0.08f;
		}
		else if (GameData.motorIndex == 3)
		{
			this.autoAddQue = 0.15f;
		}
		else
		{
			this.autoAddQue = 0.1f;
		}
	}
	
	public void over()
	{
		this.myMotor.particleEnd();
		this.endFlamePush();
		this.isAccrate = false;
		this.isPitchUp = false;
		this.isPitchDown = false;
		this.isDeAccrate = false;
		this.myMotor.over();
	}

	/// <summary>
	/// Rate-limited to once per second, since setCanRaise re-enables it through Invoke.
	/// </summary>
	public void raise()
	{
		if (this.isCanRaise)
		{
			this.motorBiker.controler.ct_bikerAnimation.raise();
			this.motorStartMove();
			this.isCanRaise = false;
			base.Invoke("setCanRaise", 1f);
			this.myMotor.raise();
		}
	}

	public void reset()
	{
		this.isAccrate = false;
		this.isDeAccrate = false;
		this.isPitchUp = false;
		this.isPitchDown = false;
		this.isCanRaise = true;
		this.isFlamePush = false;
		this.isStart = false;
		// Cancels every pending Invoke on this component, including setCanRaise, motorReachGoal
		// and invokeClearTruckAddCount.
		base.CancelInvoke();
		this.isTruckCount = 0;
		this.isTruckAddCount = 0;
		this.gravityState = 0;
		if (this.isInvokeTruck)
		{
			base.CancelInvoke("invokeClearTruckAddCount");
			this.isInvokeTruck = false;
		}
		this.oldPosition = GamingStorageData.checkPointStartPosition + new Vector3(0f, 0.5f, 0f);
		// Destroys the built bike object and the component that chooseMotor added, so init can
		// build a fresh one.
		UnityEngine.Object.DestroyImmediate(this.myMotor.motor);
		UnityEngine.Object.DestroyImmediate(this.motor.GetComponent(this.motorList[GameData.motorIndex]));
	}

	public void setCanRaise()
	{
		this.isCanRaise = true;
	}

	/// <summary>
	/// Restarts the pitch timer when the wheel matching the current pitch lands. When not on nitro
	/// with a wheel down, it presses the bike down and damps spin, and an idle bike with one wheel
	/// down gets a levelling torque. Example: autoAddQue 0.1, front 0.65 ahead of back and mass 100
	/// give 0.1 × 0.65 / 1.3 × 100 = 5.
	/// </summary>
	public void simulateMotorUsingOtherForce()
	{
		if (this.myMotor.backWheel.isContact)
		{
			if (!this.isBackWheelIsContact && this.isPitchUp)
			{
				this.myMotor.usePitchUpOnGroundCoefficient = 0f;
				this.startPitchTime = Time.time;
				this.isBackWheelIsContact = true;
			}
		}
		else if (this.isBackWheelIsContact)
		{
			this.isBackWheelIsContact = false;
		}
		if (this.myMotor.frontWheel.isContact)
		{
			if (!this.isFrontWheelIsContact && this.isPitchDown)
			{
				this.myMotor.usePitchDownOnGroundCoefficient = 0f;
				this.startPitchTime = Time.time;
				this.isFrontWheelIsContact = true;
			}
		}
		else if (this.isFrontWheelIsContact)
		{
			this.isFrontWheelIsContact = false;
		}
		if (!this.isFlamePush)
		{
			if (this.myMotor.backWheel.isContact || this.myMotor.frontWheel.isContact)
			{
				this.myMotor.motorRigidbody.AddRelativeForce(Vector3.down * this.myMotor.pressMotorCoefficient, ForceMode.Acceleration);
				this.myMotor.motorRigidbody.AddTorque(-this.myMotor.motorRigidbody.angularVelocity * this.myMotor.opposeAngularCoefficient, ForceMode.Acceleration);
				if (!this.myMotor.motorBody.isContact && !this.isPitchUp && !this.isPitchDown && !this.isAccrate && !this.isDeAccrate)
				{
					if (this.myMotor.backWheel.isContact && !this.myMotor.frontWheel.isContact)
					{
						if (this.myMotor.frontWheel.transform.position.z > this.myMotor.backWheel.transform.position.z)
						{
							Vector3 torque = new Vector3(this.autoAddQue * (this.myMotor.frontWheel.transform.position.z - this.myMotor.backWheel.transform.position.z) / 1.3f * this.myMotor.motorAllMass, 0f, 0f);
							this.torQue(torque);
						}
						else
						{
							// When the front wheel is behind the back one, a fixed 0.05 × mass
							// impulse is used instead of the distance-scaled one.
							Vector3 torque = new Vector3(0.05f * this.myMotor.motorAllMass, 0f, 0f);
							this.torQue(-torque);
						}
					}
					else if (this.myMotor.frontWheel.isContact && !this.myMotor.backWheel.isContact)
					{
						if (this.myMotor.frontWheel.transform.position.z > this.myMotor.backWheel.transform.position.z)
						{
							Vector3 torque = new Vector3(this.autoAddQue * (this.myMotor.frontWheel.transform.position.z - this.myMotor.backWheel.transform.position.z) / 1.3f * this.myMotor.motorAllMass, 0f, 0f);
							this.torQue(-torque);
						}
						else
						{
							Vector3 torque = new Vector3(0.05f * this.myMotor.motorAllMass, 0f, 0f);
							this.torQue(torque);
						}
					}
				}
			}
			else if (this.myMotor.backWheel.isContact || this.myMotor.frontWheel.isContact || !this.myMotor.motorBody.isContact)
			{
				float y = 0f;
				float z = 0f;
				if (this.myMotor.motorRigidbody.velocity.y > 0f)
				{
					z = -this.myMotor.inAirSlowDownCoefficient * this.myMotor.motorRigidbody.velocity.z;
					y = -this.myMotor.inAirSlowDownCoefficient * this.myMotor.motorRigidbody.velocity.y;
					this.myMotor.motorRigidbody.AddTorque(new Vector3(this.myMotor.inAirQueMotorCoefficient, 0f, 0f), ForceMode.Impulse);
				}
				this.myMotor.addForce(new Vector3(0f, y, z));
			}
		}
	}

	/// <summary>
	/// The boom sound needs more than 1 s since the last release and |vy| + |vz| at most half of
	/// maxVelocity, e.g. maxVelocity 20 and a speed of 8 qualify.
	/// </summary>
	public void startAcc()
	{
		if (!this.isAccrate)
		{
			this.motorBiker.controler.myAudio.startCount = 0;
			this.accAccrateTime = Time.time;
			this.motorBiker.controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.MOTOR_ACC);
			if (Time.time - this.lastAccrateTime > 1f)
			{
				if (Mathf.Abs(this.myMotor.motorRigidbody.velocity.y) + Mathf.Abs(this.myMotor.motorRigidbody.velocity.z) <= this.myMotor.maxVelocity * 0.5f)
				{
					this.motorBiker.controler.myAudio.motorBoomChoice(GameData.motorIndex);
				}
			}
			this.isAccrate = true;
			this.motorStartMove();
		}
	}

	public void startBrake()
	{
		if (!this.isDeAccrate)
		{
			this.isDeAccrate = true;
			this.motorStartMove();
			this.myMotor.isBrakeDropGround = false;
		}
	}

	/// <summary>
	/// Requires fuel, and saves pitchMax so endFlamePush can restore it.
	/// </summary>
	public void startFlamePush()
	{
		if (!this.isFlamePush && GamingStorageData.flamePushTime != 0f)
		{
			GamingStorageData.isFlamePushing = true;
			this.motorStartMove();
			this.flamePushLastPercent = (this.flamePushNewPercent = 0f);
			this.isFlamePush = true;
			this.flamePushTime = Time.time;
			this.flamePushAllTime = GamingStorageData.flamePushTime;
			this.motorBiker.controler.followMotor.startFlameShake();
			this.motorBiker.controler.gameUIController.shakeAppear();
			this.myMotor.motorFlamePushParticle.start();
			this.myMotor.motorGasParticle.end();
			this.motorBiker.controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.MOTOR_NOTIR);
			this.motorBiker.controler.myAudio.oldPitchMax = this.motorBiker.controler.myAudio.pitchMax;
			this.motorBiker.controler.myAudio.pitchMax = 1.2f;
		}
	}

	/// <summary>
	/// Buttons are ignored under tilt control and always pitch at strength 1; startPitchUp does the
	/// same.
	/// </summary>
	public void startPitchDown()
	{
		if (!GameData.isGravity && !this.isPitchDown)
		{
			this.titl = 1f;
			this.commonStartPitchDown();
		}
	}

	public void startPitchUp()
	{
		if (!GameData.isGravity && !this.isPitchUp)
		{
			this.titl = 1f;
			this.commonStartPitchUp();
		}
	}

	/// <summary>
	/// Ends all inputs now and engages the brake 1.2 s later through motorReachGoal.
	/// </summary>
	public void stop()
	{
		this.endAcc();
		this.endPitchDown();
		this.endPitchUp();
		this.endFlamePush();
		this.myMotor.particleEnd();
		this.myMotor.stop();
		base.Invoke("motorReachGoal", 1.2f);
	}

	/// <summary>
	/// Clears input flags without calling the end methods, so their sounds and animations are not
	/// ended here.
	/// </summary>
	public void teachSetNoUse()
	{
		this.isPitchUp = false;
		this.isPitchDown = false;
		this.isAccrate = false;
		this.isDeAccrate = false;
	}

	/// <summary>
	/// Applies the impulse only when both hips rigidbodies and the bike rigidbody exist.
	/// </summary>
	public void torQue(Vector3 torque)
	{
		if (this.myMotor.hipsY.rigidbody != null && this.myMotor.hipsZ.rigidbody != null && this.myMotor.motorRigidbody != null)
		{
			this.myMotor.motorRigidbody.AddTorque(torque, ForceMode.Impulse);
		}
	}
	private void Update()
	{
		if (!GameData.isFail && !GameData.isOver)
		{
			this.myMotor.motorWheelRotateParticle();
			// In the tutorial tilt step, it also runs gravityCheck every frame once 1.2 s of real
			// time have passed since titlStartTime.
			if (GameData.isTeach && this.motorBiker.controler.teachUI.myState == TeachUI.STATE.Titl && Time.realtimeSinceStartup - this.motorBiker.controler.teachUI.titlStartTime > 1.2f)
			{
				this.gravityCheck();
			}
		}
	}
}
