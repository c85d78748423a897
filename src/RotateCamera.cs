/*
 * Slowly turns the garage camera about Y, or eases it from its current rotation to
 * lookAtMotorGoal's rotation along a 240-sample curve. startLookAtMotor stops the spin and cancels
 * any pending rotateNow, so a turn already under way cannot be interrupted by a late restart.
 * startRotate resumes spinning after 0.5 s.
 */
using UnityEngine;

public class RotateCamera : MonoBehaviour {

    bool isStartRotate = true;


    public Curve myCurve;


    bool isStartLookAtMotor = false;
    float[] lookAtMotorCurve = new float[240];

    float lookAtTime=0.3f;
    float lookAtMotorStartTime=0;


    public Transform lookAtMotorGoal;
    Quaternion oldQue;

    void Start()
    {
        lookAtMotorCurve =Func.parseCurve(myCurve.garageCameraMoveCurve);
        
    }

    public void rotateNow()
    {
       	isStartRotate = true;
        isStartLookAtMotor = false;
    }
    public void startLookAtMotor()
    {
        CancelInvoke();
        isStartRotate = false;
        isStartLookAtMotor = true;
        lookAtMotorStartTime=Time.time;
        oldQue =transform.rotation;
        // The duration grows with the distance from yaw 194: yaw 14 gives 180/180*1.5 = 1.5 s, and
        // yaw 104 gives 0.75 s.
        lookAtTime = Mathf.Abs(transform.eulerAngles.y - 194) / 180f * 1.5f;

    }

    public void startRotate()
    {
        Invoke("rotateNow", 0.5f);
        
    }
     void Update()
    {
        if (isStartRotate)
        {
            transform.Rotate(Vector3.up, 6 * Time.deltaTime);
        }

        if (isStartLookAtMotor)
        {
            if (Time.time-lookAtMotorStartTime >= lookAtTime)
            {
				// The start time is clamped so elapsed equals lookAtTime, the index below becomes
				// 239, and the last lerp lands exactly on the goal.
				lookAtMotorStartTime=Time.time - lookAtTime;
                isStartLookAtMotor = false;
            }
            // elapsed/lookAtTime runs from 0 to 1, so multiplying by 239 maps it onto the curve's
            // 240 samples.
            transform.rotation = Quaternion.Lerp(oldQue, lookAtMotorGoal.rotation, lookAtMotorCurve[(int)(((Time.time-lookAtMotorStartTime) / lookAtTime * 239))]);
        }
    }
    
}
