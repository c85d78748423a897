/*
 * Positions a rider's hips, hands, feet and head against marker transforms on the motorcycle.
 * FixedUpdate calls updatePose, which clamps a hip anchor into the box spanned by the clone
 * markers. It then eases the offset nowHipsDiff toward a target chosen by one active mode (raise,
 * pitch up, pitch down or brake) and snaps the limbs to their markers. brake, raise, startPitchUp
 * and startPitchDown first rebuild the offset from the last hip position, so easing continues from
 * where the hips are. Update only turns the head, and all posing stops once GameData.isFail is
 * set.
 */
using UnityEngine;

public class CT_BikerAnimation : MonoBehaviour
{
    public Transform leftFoot;
    public Transform rightFoot;
    public Transform leftHand;
    public Transform rightHand;

    public Transform hips;
    public Transform head;

    public Transform leftFootPosition;
    public Transform rightFootPosition;
    public Transform leftHandPosition;
    public Transform rightHandPosition;
    public Transform headLookAtPosition;

    public Transform motorBodyPosition;

    public Vector3 oldMotorBodyPosition;

    public enum State
    {
        wait,
        startPitchUp,
        startPitchDown
    }

    public GameObject cubeHipsY;
    public GameObject cubeHipsZ;
    public GameObject cubeHipsPitchDown;
    public GameObject cubeHipsPitchUp;
    public Transform hipsZPosition;
    public Transform hipsYPosition;
    public Transform hipsOrg;
    /// <summary>
    /// Length in seconds of each of the two raise phases, 0.4 seconds in all.
    /// </summary>
    float raiseDownTime = 0.2f;
    public Transform hipsZCloneFront;
    public Transform hipsZCloneBack;
    public Transform hipsYCloneDown;
    public Transform hipsYCloneUp;
    public Transform pitchUp;
    public Transform pitchDown;
    public Transform raisePosition;

    /// <summary>
    /// Clamped anchor height, written by clampHipsAnchor.
    /// </summary>
    public float y;
    public float z;


    /// <summary>
    /// Current hip offset from the clamped anchor, eased toward the mode target each pose step.
    /// </summary>
    public Vector3 nowHipsDiff;
    /// <summary>
    /// Last position given to the hips; the mode-start methods subtract the anchor from it to
    /// rebuild nowHipsDiff.
    /// </summary>
    public Vector3 nowHipsPosition;

    public Motor myMotor;
    public Biker myBiker;

    public bool isStartMove;
    public bool isPitchUp;
    public bool isPitchDown;
    public bool isBrake;
    public bool isRaise;

    /// <summary>
    /// Speed captured when braking, capped at 12, which scales the brake target.
    /// </summary>
    float vel;
    /// <summary>
    /// Time of the last accepted brake; brakes closer than 1 second apart are ignored.
    /// </summary>
    float brakeTime;
    float damp;
    /// <summary>
    /// Scale on the target offset: 1 for brake and raise, and -1 to 1 for pitching.
    /// </summary>
    float titl;
    float raiseStartTime;
    /// <summary>
    /// Step counter used to skip pose updates on small screens.
    /// </summary>
    int count = 0;
    public void startMove()
    {
        isStartMove = true;
    }

    public void brake()
    {
        //未加速到一定速度 则不执行
        if (isBrake == false)
        {
            // Braking counts only while the body moves along world +z.
            if (myMotor.motorRigidbody.velocity.z > 0)
            {
                vel = myMotor.motorRigidbody.velocity.magnitude;
                if (vel > 12)
                {
                    vel = 12;
                }
                // For example, a speed of 8 with the last brake 1.5 seconds ago starts a brake,
                // while a speed of 4 never does.
                if (vel >= 5 && Time.time - brakeTime > 1)
                {
                    brakeTime = Time.time;
                    clampHipsAnchor();
                    // Snapshot of the current offset from the freshly clamped anchor, so the hips
                    // don't jump when the mode starts.
                    nowHipsDiff = new Vector3(nowHipsPosition.x - hipsYPosition.position.x, nowHipsPosition.y - y, nowHipsPosition.z - z);
                    titl = 1;
                    isBrake = true;
                }
            }
        }
    }

    public void endPitchUp()
    {
        if (isPitchUp)
        {
            isPitchUp = false;
        }
    }
    public void endPitchDown()
    {
        if (isPitchDown)
        {
            isPitchDown = false;
        }
    }



    /// <summary>
    /// Clamps the hip markers' z between the front and back clones and their y between the up and
    /// down clones, whichever clone of each pair is larger. With front z 2, back z 1 and hips at
    /// 2.4, z becomes 2.
    /// </summary>
    public void clampHipsAnchor()
    {
        float yMin, yMax, zMin, zMax;

        if (hipsZCloneFront.position.z > hipsZCloneBack.position.z)
        {
            zMin = hipsZCloneBack.position.z;
            zMax = hipsZCloneFront.position.z;
        }
        else
        {
            zMin = hipsZCloneFront.position.z;
            zMax = hipsZCloneBack.position.z;
        }

        if (hipsZPosition.position.z >= zMin && hipsZPosition.position.z <= zMax)
        {
            z = hipsZPosition.position.z;
        }
        else
        {
            if (hipsZPosition.position.z < zMin)
            {
                z = zMin;
            }
            else
            {
                z = zMax;
            }
        }

        if (hipsYCloneUp.position.y > hipsYCloneDown.position.y)
        {
            yMin = hipsYCloneDown.position.y;
            yMax = hipsYCloneUp.position.y;
        }
        else
        {
            yMin = hipsYCloneUp.position.y;
            yMax = hipsYCloneDown.position.y;
        }

        if (hipsYPosition.position.y >= yMin && hipsYPosition.position.y <= yMax)
        {
            y = hipsYPosition.position.y;
        }
        else
        {
            if (hipsYPosition.position.y < yMin)
            {
                y = yMin;
            }
            else
            {
                y = yMax;
            }
        }

    }

    public void updatePose()
    {
        if (!GameData.isFail)
        {
            if (hips != null)
            {
                clampHipsAnchor();
                // Height and depth of the clamped anchor relative to hipsOrg. Only its y is used
                // below.
                Vector3 orgPodp = new Vector3(0, y - hipsOrg.position.y, z - hipsOrg.position.z);
                Vector2 uVer = Vector2.zero;
                // Base easing factor. With a 0.02 second fixed step it is 0.06.
                damp = 3 * Time.fixedDeltaTime;
                // A raise has two phases. For the first 0.2 seconds the target lies toward the
                // down clone with triple easing, and for the next 0.2 seconds toward the up clone
                // with double easing. After that the raise ends and the target stays zero.
                if (isRaise)
                {
                    if (Time.time - raiseStartTime < raiseDownTime)
                    {
                        // When the hips lie between the down and up clones, the target is measured
                        // from the hips; otherwise the full span between the clones is used.
                        if (hipsYCloneDown.transform.position.y <= hipsYPosition.position.y && hipsYCloneUp.transform.position.y >= hipsYPosition.position.y)
                        {
                            uVer = new Vector2(hipsYCloneDown.transform.position.y - hipsYPosition.position.y, hipsYCloneDown.transform.position.z - hipsYPosition.transform.position.z);
                        }
                        else
                        {
                            uVer = new Vector2(hipsYCloneDown.transform.position.y - hipsYCloneUp.transform.position.y, hipsYCloneDown.transform.position.z - hipsYCloneUp.transform.position.z);
                        }
                        damp *= 3;
                    }
                    else if (Time.time - raiseStartTime < raiseDownTime * 2)
                    {
                        if (hipsYCloneDown.transform.position.y <= hipsYPosition.position.y && hipsYCloneUp.transform.position.y >= hipsYPosition.position.y)
                        {
                            uVer = new Vector2(hipsYCloneUp.transform.position.y - hipsYPosition.position.y, hipsYCloneUp.transform.position.z - hipsYPosition.transform.position.z);
                        }
                        else
                        {
                            uVer = new Vector2(hipsYCloneUp.transform.position.y - hipsYCloneDown.transform.position.y, hipsYCloneUp.transform.position.z - hipsYCloneDown.transform.position.z);
                        }
                        damp *= 2;
                    }
                    else
                    {
                        isRaise = false;
                    }
                }
                else if (isPitchUp)
                {
                    damp *= 0.8f;
                    uVer = new Vector2(pitchUp.position.y - hipsYPosition.position.y, pitchUp.position.z - hipsYPosition.position.z);
                }
                else if (isPitchDown)
                {
                    damp *= 0.8f;
                    uVer = new Vector2(pitchDown.position.y - hipsYPosition.position.y, pitchDown.position.z - hipsYPosition.position.z);
                }
                else if (isBrake)
                {
                    damp *= 0.4f;
                    // The brake target points toward pitchDown and is scaled by speed, so a speed
                    // of 6 gives half the offset.
                    uVer = new Vector2(pitchDown.position.y - hipsYPosition.position.y, pitchDown.position.z - hipsYPosition.position.z) * vel / 12;
                }

                // uVer.x feeds the height and uVer.y the depth, so despite its name this is a
                // position offset and not an angle.
                Vector3 newEuler = new Vector3(0, uVer.x, uVer.y) * titl;
                // While a mode is active, the vertical part is kept only when it exceeds the
                // anchor's height above hipsOrg, and it is reduced by that height. For example,
                // 0.3 against 0.1 gives 0.2, while 0.05 gives 0. With no mode active the target is
                // zero, so the hips ease back onto the anchor.
                if (isBrake || isPitchUp || isPitchDown || isRaise)
                {
                    if (Mathf.Abs(newEuler.y) - Mathf.Abs(orgPodp.y) > 0)
                    {
                        newEuler = new Vector3(0, newEuler.y - orgPodp.y, newEuler.z);
                    }
                    else
                    {
                        newEuler = new Vector3(0, 0, newEuler.z);
                    }
                }
                nowHipsDiff = Vector3.Lerp(nowHipsDiff, newEuler, damp);

                // Once depth is within 0.0001 of the target, the offset snaps to it so the easing
                // settles.
                if (Mathf.Abs(nowHipsDiff.z - newEuler.z) < 0.0001f)
                {
                    nowHipsDiff = newEuler;
                }

                // A brake ends when its target depth is about zero or when the eased depth has
                // reached 94% of it.
                if (isBrake)
                {
                    if (Mathf.Abs(newEuler.z) < 0.0001f)
                    {
                        isBrake = false;
                    }
                    else
                    {
                        if (Mathf.Abs(nowHipsDiff.z / newEuler.z) >= 0.94f)
                        {
                            isBrake = false;
                        }
                    }
                }

                // The x coordinate follows the marker, while y and z come from the clamped anchor
                // plus the eased offset.
                nowHipsPosition = new Vector3(hipsYPosition.position.x, y, z) + nowHipsDiff;

                // The hips take the body's rotation, and the hands and feet are copied from their
                // markers on every pose step.
                hips.transform.rotation = motorBodyPosition.transform.rotation;
                hips.transform.position = nowHipsPosition;
                leftFoot.transform.position = leftFootPosition.transform.position;
                leftHand.transform.position = leftHandPosition.transform.position;
                rightFoot.transform.position = rightFootPosition.transform.position;
                rightHand.transform.position = rightHandPosition.transform.position;
            }
        }
    }
    public void updateHead()
    {
        if (!GameData.isFail)
        {
            if (head != null)
            {
                Vector3 targetDir = headLookAtPosition.position - head.position;
                // Forward is fixed to world -x, and the up direction is aimed toward the look-at
                // marker.
                head.rotation = Quaternion.LookRotation(-Vector3.right, targetDir);
            }
        }

    }

    // Update is called once per frame; the pose is updated in FixedUpdate, at its fixed step.
    void Update()
    {
        if (hips != null && hipsYPosition != null)
        {
            updateHead();
        }
    }

    void FixedUpdate()
    {
        if (hips != null && hipsYPosition != null && !GameData.isFail)
        {
            // On small screens count cycles 1 to 99, and only residues 1, 2 and 4 of 5 pose, so
            // roughly three steps in five update.
            if (GameData.isSmallScreen && !GameData.isOver)
            {
                count++;
                if (count >= 100)
                {
                    count = 1;
                }
                if (count % 5 == 1 || count % 5 == 4 || count % 5 == 2)
                {
                    updatePose();
                }
            }
            else
            {
                updatePose();
            }
        }
    }

    public void raise()
    {
        // A raise overrides braking and always uses full scale.
        isBrake = false;
        isRaise = true;
        raiseStartTime = Time.time;
        titl = 1;
        clampHipsAnchor();
        nowHipsDiff = new Vector3(nowHipsPosition.x - hipsYPosition.position.x, nowHipsPosition.y - y, nowHipsPosition.z - z);
    }

    public void startPitchUp(float titl)
    {
        // Values outside -1 to 1 are clamped, so 1.25 becomes 1. The parameter hides the field,
        // which is why the field is written through this.
        if(titl > 1)
        {
            titl = 1;
        }
        if(titl <-1)
        {
            titl = -1;
        }
        // Starting one pitch direction clears the other and any brake, so only one mode drives the
        // target.
        isBrake = false;
        isPitchUp = true;
        isPitchDown = false;
        clampHipsAnchor();
        nowHipsDiff = new Vector3(nowHipsPosition.x - hipsYPosition.position.x, nowHipsPosition.y - y, nowHipsPosition.z - z);
        this.titl = titl;
    }
    public void startPitchDown(float titl)
    {
        if (titl > 1)
        {
            titl = 1;
        }
        if (titl < -1)
        {
            titl = -1;
        }
        isBrake = false;
        isPitchDown = true;
        isPitchUp = false;
        clampHipsAnchor();
        nowHipsDiff = new Vector3(nowHipsPosition.x - hipsYPosition.position.x, nowHipsPosition.y - y, nowHipsPosition.z - z);
        this.titl = titl;
    }

    /// <summary>
    /// With every mode cleared, the target becomes zero and the hips ease back onto the anchor.
    /// </summary>
    public void gravityOver()
    {
        isPitchUp = false;
        isPitchDown = false;
        isBrake = false;
        isRaise = false;
        isBrake = false;
    }

    public void over()
    {
        // The rider is handed to the biker's own over handling, then thrown with 2.5 times the
        // body's velocity, limited by Func.limitVel, and 4 times its spin.
        myBiker.over();
        hips.rigidbody.velocity = myMotor.motorBody.rigidbody.velocity * 2.5f;
        hips.rigidbody.velocity = Func.limitVel(hips.rigidbody.velocity);
        hips.rigidbody.angularVelocity = myMotor.motorBody.rigidbody.angularVelocity * 4;
    }


    /// <summary>
    /// Clears the modes and the skip counter. nowHipsDiff and titl keep their values until the next
    /// mode starts.
    /// </summary>
    public void reset()
    {
        isStartMove = false;
        isPitchUp = false;
        isPitchDown = false;
        isBrake = false;
        isRaise = false;
        count = 0;
    }

    public void startAcc()
    {
        // Accelerating cancels a brake, so the brake target is dropped from the next pose step.
        isBrake = false;
    }
}
