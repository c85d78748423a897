/*
 * Turns the device accelerometer into a clamped tilt value stored in titl. checkCanGet ignores
 * readings within 0.03 of the last accepted one, maps the reading's size through the curve table
 * that Start loads, scales the result to 80% while a wheel or the body touches something, and
 * clamps it to the range -1.25 to 1.25.
 */
using UnityEngine;

public class CT_Acceleration : MonoBehaviour {
    public Controler controler;
    public float titl;
    public float[] titlCuve = new float[60 * 4];
    public float oldY = 0;
    /// <summary>
    /// 获取一帧的加速度 如果不为零获取倾角
    /// </summary>
    public bool checkCanGet()
    {
        Vector3 dir = Vector3.zero;
        // 根据加速计值
        dir = Input.acceleration;
        float y = -dir.x;

        // Small jitter is dropped, and oldY is left alone, so a slow drift is accepted once it
        // adds up to 0.03.
        if ( Mathf.Abs(y - oldY) < 0.03f)
        {
            return false;
        }
        oldY = y;
        float uRet = reflectAcc(y);
        if(controler.ct_motor.myMotor.backWheel.isContact || controler.ct_motor.myMotor.frontWheel.isContact || controler.ct_motor.myMotor.motorBody.isContact)
        {
            uRet *= 0.80f;
        }

        if (uRet > 1.25f)
        {
            titl = 1.25f;
        }
        else if (uRet < -1.25f)
        {
            titl = -1.25f;
        }
        else
        {
            titl = uRet;
        }
        return true;
    }

    /// <summary>
    /// 根据曲线计算最后的titl值 对加速度强弱制定不同的对应值
    /// </summary>
    public float reflectAcc(float y)
    {
        // The curve has 240 entries covering magnitudes 0 to 1, so y = -0.5 reads entry 120.
        // Magnitudes of 1 or more clamp to entry 239.
        int uAccIndex = (int)(60 * 4 * Mathf.Abs(y));
        if (uAccIndex < 0)
            uAccIndex = 0;
        if (uAccIndex >= 60 * 4)
            uAccIndex = 60 * 4 - 1;

        // The sign of y is reapplied to the curve value; a level device (y zero) counts as positive.
        return Mathf.Sign(y) * titlCuve[uAccIndex];
    }

    public void reset()
    {
        titl = 0;
    }

	void Start () {
        titlCuve = Func.parseCurve(controler.curve.titleCuve);
	}
}
