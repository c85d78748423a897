/*
 * Drives a follow camera rig for the motor on each LateUpdate, and does nothing while
 * GameData.isInSea is set or state is other than wait. It targets the motor rigidbody or the biker
 * root, and eases a lagged z and a height toward that target. It turns the target's z lead into a
 * small yaw and field of view, moves parent3 out sideways by distance, and aims this transform at
 * the target plus an offset. die, featureStart and featureEnd chain through Invoke to pull the
 * camera in and then far out. start or lerpStart must set zDamping before the z lag moves, and
 * reset cancels pending invokes and restores the starting values.
 */
using UnityEngine;

public class FollowMotor : MonoBehaviour {

    public CT_Motor ct_motor;
    public CT_Biker ct_biker;
    public FlameShake flameShake;
	public GameObject parent2;
	public GameObject parent1;
	public GameObject parent3;
	public GameObject parent4;

	public STATE state;
    public Transform target;
    /// <summary>
    /// Offset added to the target position before LookAt. In the wait state it is rebuilt every
    /// frame from lookAtDiffY/Z, from the game-over values, or as zero.
    /// </summary>
    private Vector3 lookAtDiff;
    private float lookAtDiffY;
    private float lookAtDiffZ;
    /// <summary>
    /// A field of view of 22 to 30 maps linearly onto these Start to End ranges: a height offset of
    /// 0.4 to 1.1 and a forward offset of 1 to 3.
    /// </summary>
    private float lookAtDiffYStart = 0.4f;
    private float lookAtDiffYEnd = 1.1f;
    private float lookAtDiffZStart = 1f;
    private float lookAtDiffZEnd = 3f;
    /// <summary>
    /// Bounds for diffTargetLerpZ. They keep the yaw within startAngle plus or minus angle, which
    /// is 0 to 10 degrees with the defaults.
    /// </summary>
    private float lookAtTargetZPlaneMax = 1f;
    private float lookAtTargetZPlaneMin = -1f;
	/// <summary>
	/// targetLerpZ trails the target's z. diffTargetZ is the target's lead over it, and
	/// diffTargetLerpZ is a smoothed copy of that lead.
	/// </summary>
	private float targetLerpZ;
	private float diffTargetZ = 0;
	private float diffTargetLerpZ = 0;

	/// <summary>
	/// Stays 0 until start or lerpStart, so the lagged z does not move before then; reset sets it
	/// back to 0.
	/// </summary>
	private float zDamping = 0;
    public float distance = 14f;

    /// <summary>
    /// Targets eased toward while isDie is set. featureEnd raises them to 18 and 3 with a slower
    /// damping of 0.1.
    /// </summary>
    private float dieDistance = 9f;
	public float height = 2f;

    private float dieHeight = 1.8f;
	/// <summary>
	/// Rate of the height ease. It is itself eased toward 5, 0.7 or 2 by the airborne checks in
	/// LateUpdate.
	/// </summary>
	private float heightDamping = 2f;
    private float dieDamping = 1f;
    public bool isDie;
    public bool isFeature;

    /// <summary>
    /// The yaw is startAngle + angle * diffTargetLerpZ. resultAnimation overwrites angle to set the
    /// starting yaw of its sweep.
    /// </summary>
    private float startAngle = 5f;
    private float angle = 5f;
    /// <summary>
    /// Forward look offset used at game over, eased from 3 toward -6.
    /// </summary>
    private float overLookAtZ = 3;
    public bool isRotate;

    /// <summary>
    /// Field of view targets: 36 after death or game over, 28 while the flame shake runs, and
    /// otherwise 22 plus up to 8 from the z lead.
    /// </summary>
    private float cameraFieldOverFaild = 36f;
    private float cameraFieldShake = 28f;
    private float cameraFieldStop = 22f;
    private float cameraFieldMoveDiff = 8f;
    private float cameraFieldDamping = 1f;

    private float rotateStartTime;

    private bool isShake;
    public Camera guiModelCamera;

    void Awake()
    {
        // Fixes the aspect of guiModelCamera at about 1.667, whatever the screen shape.
        guiModelCamera.aspect = 16f / 9.6f;
    }

    public void die()
    {
        parent2.animation.Play("dieShake");
        isDie = true;
        // One second later featureStart pulls the camera in, and two seconds after that featureEnd
        // sends it far out, slowly.
        Invoke("featureStart", 1f);
    }

    public void endFlameShake()
    {
        flameShake.endShake();
        isShake = false;
    }

    public void featureEnd()
    {
        isDie = true;
        isFeature = false;
        // Sets isDie again with new targets, so later frames ease toward distance 18 and height 3
        // at a rate of 0.1 instead of the default 1.
        dieDamping = 0.1f;
        dieHeight = 3f;
        dieDistance = 18f;
    }

    public void featureStart()
    {
        // While isFeature is set, distance and height ease toward half the die targets, 4.5 and
        // 0.9 with the defaults.
        isFeature = true;
        isDie = false;
        Invoke("featureEnd", 2f);
    }

    void LateUpdate()
	{
        // While GameData.isInSea is set, the rig stays exactly where it is.
        if (GameData.isInSea)
        {
            return;
        }
		if (state == STATE.wait)
		{
            if (isDie)
            {
                // A Lerp with rate * deltaTime closes a fixed share of the remaining gap each
                // frame, so the value nears its target without reaching it; the check below snaps
                // the field of view.
                distance = Mathf.Lerp(distance, dieDistance, dieDamping * Time.deltaTime);
                height = Mathf.Lerp(height, dieHeight, dieDamping * Time.deltaTime);
                camera.fieldOfView = Mathf.Lerp(camera.fieldOfView, cameraFieldOverFaild, cameraFieldDamping * Time.deltaTime);
                if (Mathf.Abs(camera.fieldOfView - cameraFieldOverFaild) < 0.0001f)
                {
                    camera.fieldOfView = cameraFieldOverFaild;
                }
            }

            if (isFeature)
            {
                distance = Mathf.Lerp(distance, dieDistance / 2f, dieDamping * Time.deltaTime);
                height = Mathf.Lerp(height, dieHeight / 2f, dieDamping * Time.deltaTime);
            }

            // Follows the motor while the run has not failed, or once it is over. A failed run
            // that is not over follows the biker root with no look offset.
            if (!GameData.isFail|| GameData.isOver)
            {
                // The motor rigidbody can be absent, in which case the biker root becomes the
                // target.
                if (ct_motor.myMotor.motorRigidbody!=null)
                {
                    target = ct_motor.myMotor.motorRigidbody.transform;
                }
                else
                {
                    target = ct_biker.myBiker.root.transform;
                }

                if (GameData.isOver)
                {
                    // At a rate of 0.35 per second, the look point slides from 3 ahead of the
                    // target toward 6 behind it.
                    overLookAtZ = Mathf.Lerp(overLookAtZ, -6, Time.deltaTime * 0.35f);
                    lookAtDiff = new Vector3(0, 0.5f, overLookAtZ);

                    camera.fieldOfView = Mathf.Lerp(camera.fieldOfView, cameraFieldOverFaild, cameraFieldDamping * Time.deltaTime);
                    if (Mathf.Abs(camera.fieldOfView - cameraFieldOverFaild) < 0.0001f)
                    {
                        camera.fieldOfView = cameraFieldOverFaild;
                    }
                }
                else
                {
                    // lookAtDiffY and lookAtDiffZ are computed at the end of the previous frame,
                    // so this offset trails the field of view by one frame.
                    lookAtDiff = new Vector3(0, lookAtDiffY, lookAtDiffZ);
                }
            }
            else
            {
                target = ct_biker.myBiker.root.transform;
                lookAtDiff = Vector3.zero;
            }

			float tempY = target.position.y + height;
			// Starts from the rig's current height so the ease carries on from frame to frame.
			float diffY = parent3.transform.position.y;

            // With both wheels off the ground, the height follows fast (5) while rising and slowly
            // (0.7) while falling. On contact it returns to 2, and a missing rigidbody counts as
            // grounded.
            if (ct_motor.myMotor.motorRigidbody!=null && !ct_motor.myMotor.backWheel.isContact && !ct_motor.myMotor.frontWheel.isContact)
            {
                
                    if (ct_motor.myMotor.motorRigidbody.velocity.y > 0)
                    {
                        heightDamping = Mathf.Lerp(heightDamping, 5, 4f * Time.deltaTime);
                        // Lerp only gets close to its target, so each snapIfClose call snaps the value
                        // once it is within 0.0001 and the value can settle exactly.
                        snapIfClose(ref heightDamping, 5);
                    }
                    else
                    {
						
                        heightDamping = Mathf.Lerp(heightDamping, 0.7f, 4 * Time.deltaTime);
                        snapIfClose(ref heightDamping, 0.7f);
                    }
                
            }
            else
            {
                heightDamping = Mathf.Lerp(heightDamping, 2f, 4 * Time.deltaTime);
                snapIfClose(ref heightDamping, 2f);
            }
			
			diffY = Mathf.Lerp(diffY, tempY, heightDamping * Time.deltaTime);
			snapIfClose(ref diffY, tempY);


			// With zDamping at 0 this leaves targetLerpZ unchanged, so diffTargetZ grows with the
			// target's travel; the clamp below holds the effect within plus or minus 1.
			targetLerpZ = Mathf.Lerp (targetLerpZ, target.position.z, zDamping * Time.deltaTime);
			snapIfClose(ref targetLerpZ,target.position.z);
			
			diffTargetZ = target.position.z - targetLerpZ;

			// Runs at half the z rate, so the lead is smoothed more than the lag itself.
			diffTargetLerpZ = Mathf.Lerp(diffTargetLerpZ, diffTargetZ, zDamping * 0.5f * Time.deltaTime);
			snapIfClose(ref diffTargetLerpZ,diffTargetZ);
			
			if(diffTargetLerpZ > lookAtTargetZPlaneMax)
			{
				diffTargetLerpZ = lookAtTargetZPlaneMax;
			}
			
            if (diffTargetLerpZ < lookAtTargetZPlaneMin)
            {
                diffTargetLerpZ = lookAtTargetZPlaneMin;
            }

            Quaternion newQ = Quaternion.identity;
            if (!isRotate)
            {
                // Example: a diffTargetLerpZ of 0.6 gives 5 + 5 * 0.6 = 8 degrees of yaw.
                float tempAngle = startAngle + angle * diffTargetLerpZ;
                newQ = Quaternion.Euler(0, tempAngle, 0);

                if (isShake)
                {
                    camera.fieldOfView = Mathf.Lerp(camera.fieldOfView, cameraFieldShake, cameraFieldDamping * Time.deltaTime);
                    if (Mathf.Abs(camera.fieldOfView - cameraFieldShake) < 0.0001f)
                    {
                        camera.fieldOfView = cameraFieldShake;
                    }
                }
                else
                {
                    // Only a forward lead widens the view. A lead of 0.5 aims for 22 + 0.5 * 8 =
                    // 26, and a negative lead counts as 0.
                    float tempDiffTargetLerpZ = diffTargetLerpZ;
                    if (tempDiffTargetLerpZ < 0) tempDiffTargetLerpZ = 0;
                    camera.fieldOfView = Mathf.Lerp(camera.fieldOfView, tempDiffTargetLerpZ * cameraFieldMoveDiff + cameraFieldStop, cameraFieldDamping * Time.deltaTime);
                    if (Mathf.Abs(camera.fieldOfView - (tempDiffTargetLerpZ * cameraFieldMoveDiff + cameraFieldStop)) < 0.0001f)
                    {
                        camera.fieldOfView = tempDiffTargetLerpZ * cameraFieldMoveDiff + cameraFieldStop;
                    }
                }
                // Example: a field of view of 26 gives (26 - 22) / 8 = 0.5, so Y = 0.4 + 0.5 * 0.7
                // = 0.75 and Z = 1 + 0.5 * 2 = 2. These values take effect next frame.
                lookAtDiffY = (camera.fieldOfView - cameraFieldStop) / cameraFieldMoveDiff * (lookAtDiffYEnd - lookAtDiffYStart) + lookAtDiffYStart;
                lookAtDiffZ = (camera.fieldOfView - cameraFieldStop) / cameraFieldMoveDiff * (lookAtDiffZEnd - lookAtDiffZStart) + lookAtDiffZStart;
            }
            else
            {
                // Mathf.Lerp clamps its fraction, so the yaw sweeps from angle to -35 in half a
                // second and then holds. The field of view and look offsets are not updated in
                // this branch.
                float tempAngle = Mathf.Lerp(angle, -35, (Time.time - rotateStartTime) / 0.5f);
                newQ = Quaternion.Euler(0, tempAngle, 0);

            }

        // Example: a yaw of 10 degrees and a distance of 14 put the rig about 13.79 further along
        // x and 2.43 less in z than the target, before its height is replaced by diffY.
        parent3.transform.position = new Vector3(target.transform.position.x, target.transform.position.y, targetLerpZ);
        // Places the rig at distance along the yawed left axis, at the damped height diffY.
        parent3.transform.position -= newQ * Vector3.left * distance;

        parent3.transform.position = new Vector3(parent3.transform.position.x, diffY, parent3.transform.position.z);
			
		transform.LookAt(target.transform.position + lookAtDiff);
		}
        else if (state == STATE.start)
        {
        }
 
	}

    /// <summary>
    /// The tolerance is an absolute 0.0001 for every quantity snapped, whether degrees, world units
    /// or rates.
    /// </summary>
    public void snapIfClose(ref float a, float b)
    {
        if(Mathf.Abs(a - b) < 0.0001f)
        {
            a = b;
        }
    }

    public void lerpStart()
    {
        // Needs the motor rigidbody. The rig starts 5 above it and 10 ahead of it in z, and the z
        // lag starts from this transform's z.
        parent3.transform.position = ct_motor.myMotor.motorRigidbody.position + new Vector3(0,5,10);
        targetLerpZ = transform.position.z;
        // A slower z catch-up than start, which uses 6.
        zDamping = 2f;
        camera.fieldOfView = cameraFieldStop;
    }

    public void reset()
    {
        parent1.animation.Stop();
        parent2.animation.Stop();
        parent4.animation.Stop();

        parent1.gameObject.transform.position = Vector3.zero;
        parent2.gameObject.transform.position = Vector3.zero;
        parent3.gameObject.transform.position = Vector3.zero;
        parent4.gameObject.transform.position = Vector3.zero;
        gameObject.transform.position = Vector3.zero;

        // Drops any pending featureStart, featureEnd or staticAnimation, so none of them fires
        // after the reset.
        CancelInvoke();

        state = STATE.wait;
        
		lookAtDiff = Vector3.zero;

		// These values repeat the field initializers. The field of view and lookAtDiffY/Z are left
		// as they are; lerpStart later sets the field of view to 22.
		targetLerpZ = diffTargetZ = diffTargetLerpZ = rotateStartTime = zDamping = 0;
        dieHeight = 1.8f;
        height = 2f;
        distance = 14f;
        angle = 5;
        overLookAtZ = 3;
        dieDistance = 9f;


        heightDamping = 2f;
        dieDamping = 1f;

        isDie = false;
        isFeature = false;
        isShake = false;
        isRotate = false;
    }

    public void resultAnimation()
    {
        // Example: an angle of 5 and a diffTargetLerpZ of 1 give -10 + 5 * 1 / 2 = -7.5, which is
        // where the rotate sweep in LateUpdate starts.
        angle = -10 + angle * diffTargetLerpZ / 2;
        isRotate = true;
        rotateStartTime = Time.time;
        // Lowers the height added to the target's y while the sweep runs.
        height = 1f;
        Invoke("staticAnimation", 3f);
    }

	public void shake()
	{
		parent1.animation.Play("dropShake");
    }

    public void start()
	{
        zDamping = 6f;
	}

    public void startFlameShake()
    {
        flameShake.startShake();
        isShake = true;
    }

    /// <summary>
    /// Runs three seconds after resultAnimation and loops the static clip on parent1.
    /// </summary>
    public void staticAnimation()
    {
        parent1.animation.wrapMode = WrapMode.Loop;
        parent1.animation.Play("static");
    }

	/// <summary>
	/// Only wait drives the camera in LateUpdate: start has an empty branch, and die and end have
	/// none.
	/// </summary>
	public enum STATE
	{
		wait,
        die,
		start,
		end
	}
}
