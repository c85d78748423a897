/*
 * Bounce pad. buildBounce must run before any hit: it reads force and angle, precomputes their
 * sine and cosine and caches the player's Motor. A "motor" layer hit arms the pad only while the
 * game is neither over nor failed and either wheel lies within size of the pad along z. It plays
 * the bounce animation, calls addForce 0.05 s later and re-arms itself after 0.2 s through isStop.
 */
using UnityEngine;

public class Bouncing : MonoBehaviour
{
    public const string BOUNCE = "bounce";
    public float force;

    public Motor myMotor;

    public float angle;
    public float angleSin;
    public float angleCos;

    public bool isStop = true;

    public float size = 1.5f;




    void addForce()
    {

        if (!GameData.isFail)
        {
            myMotor.ct_motor.motorBiker.controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_BOUNCE);
            float xAngle = myMotor.motorRigidbody.transform.eulerAngles.x;
            // Folds pitch into 270..360: values between 0 and 90 move up by 270, and anything
            // still outside, such as exactly 0 or 90 to 270, becomes 360.
            if (0 < xAngle && xAngle < 90)
            {
                xAngle += 270;
            }
            if (xAngle > 360 || xAngle < 270)
            {
                xAngle = 360;
            }
            // Scale is 1 minus a quarter of how close pitch is to sliderAngle: 1 at 360 and 0.75
            // at sliderAngle. With sliderAngle 300 and pitch 330, (60 - 30) / 60 * 0.25 = 0.125,
            // giving 0.875 of force. The body, front fork and support all get this same impulse.
            myMotor.motorRigidbody.AddForce(new Vector3(0, angleCos, angleSin) * (1 - (360 - myMotor.sliderAngle - Mathf.Abs(xAngle - myMotor.sliderAngle)) / (360 - myMotor.sliderAngle) * 0.25f) * force, ForceMode.Impulse);
            myMotor.frontForkRigidbody.AddForce(new Vector3(0, angleCos, angleSin) * (1 - (360 - myMotor.sliderAngle - Mathf.Abs(xAngle - myMotor.sliderAngle)) / (360 - myMotor.sliderAngle) * 0.25f) * force, ForceMode.Impulse);
            myMotor.motorSupportRigidbody.AddForce(new Vector3(0, angleCos, angleSin) * (1 - (360 - myMotor.sliderAngle - Mathf.Abs(xAngle - myMotor.sliderAngle)) / (360 - myMotor.sliderAngle) * 0.25f) * force, ForceMode.Impulse);
        }
    }



    public void buildBounce(string name, Controler controler)
    {
        // str[0] is not read; with two fields, angle keeps its current value.
        string[] str = name.Split( GlobalDefine.Seperator_Para_Array );

        if (str.Length == 1)
        {
            force = 6;
            angle = 0;
        }
        else
        {
			force = Func.parseStr( str[1] );
            if (str.Length > 2)
            {
				angle = Func.parseStr( str[2] );
            }
        }

        // The default force of 6 becomes 8.4.
        force *= 1.4f;


        // 0.01745329 converts degrees to radians, so angle 0 pushes straight up along y and 90
        // along z.
        angleSin = Mathf.Sin(angle * 0.01745329f);
        angleCos = Mathf.Cos(angle * 0.01745329f);
        myMotor = controler.ct_motor.myMotor;
    }

    void OnCollisionEnter(Collision collision)
    {

        if (collision.gameObject.layer == LayerMask.NameToLayer("motor") && !GameData.isOver && !GameData.isFail)
        {
            // Strict bounds: a wheel exactly size (1.5 by default) away along z does not count.
            if ((gameObject.transform.position.z + size > myMotor.backWheel.transform.position.z && gameObject.transform.position.z - size < myMotor.backWheel.transform.position.z) ||
                (gameObject.transform.position.z + size > myMotor.frontWheel.transform.position.z && gameObject.transform.position.z - size < myMotor.frontWheel.transform.position.z))
            {
                if (isStop)
                {
                    animation.wrapMode = WrapMode.Once;
                    animation.Play(BOUNCE);
                    isStop = false;
                    Invoke("addForce", 0.05f);
                    Invoke("setCanUse", 0.2f);
                }
            }
        }
    }

    void setCanUse()
    {
        isStop = true;
    }

}
