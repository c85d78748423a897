/*
 * Turns a named scene object into a physics barrel that spins about its X axis while the motor is
 * close to it along Z. buildBucket reads speed and direction from the name and adds a kinematic
 * Rigidbody. It also adds a separate anchor object whose ConfigurableJoint leaves only X rotation
 * free. When isRotate is set, FixedUpdate makes the body dynamic and pushes it with impulse torque
 * on each physics step while the motor's Z lies within dis of the barrel. It also counts rolling
 * barrels in GameData.rollCount to start and stop the rolling sound. Leaving that window makes the
 * barrel kinematic again. index 0 rotates from the start, index 1 starts 0.3 s after the motor
 * hits it, and higher indices only turn dynamic on contact.
 */
using System;
using System.Linq;
using UnityEngine;


public class RotateBucket:MonoBehaviour
{
    public Rigidbody rigid;
    public Rigidbody rigidBodyDingdian;
    public float speed;
    public bool isRotate;

    /// <summary>
    /// Sign and scale factor of the applied torque, parsed from the third name field.
    /// </summary>
    public float dir;

    public Motor myMotor;

    public int index;
    /// <summary>
    /// Half-width of the Z window around the barrel in which torque is applied; set once in Start.
    /// </summary>
    float dis;
    public bool isAudio;
    public bool isMu;
    public void buildBucket(string name,Motor myMotor,int index)
    {
        // isMu picks the UI_ROLL_MU sound over UI_ROLL_TIE; it is only ever set here, never
        // cleared.
        if (name.Contains("cf-gtb") || name.Contains("cf-gtab"))
        {
            isMu = true;
        }
        this.myMotor = myMotor;
        this.index = index;
        // Zero or negative index spins as soon as the motor is in range; other indices wait for
        // setRotate or stay still.
        if (index < 1)
        {
            isRotate = true;
        }
        else
        {
            isRotate = false;
        }
        gameObject.layer = LayerMask.NameToLayer("rotateBucket");
        // The name carries speed and direction as the second and third split fields; without
        // both, the barrel keeps speed and dir 0.
        string[] fields = name.Split(GlobalDefine.Seperator_Para_Array);
        if (fields.Length > 2) {
            speed = Func.parseStr(fields[1]);
            dir = Func.parseStr(fields[2]);
        }
        rigid =gameObject.AddComponent<Rigidbody>();
        rigid.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
        rigid.useGravity = false;
        rigid.isKinematic = true;
        // Indices below 2 are heavy, with angular speed capped at speed; others are light and get
        // angular drag so they slow down after a push.
        if (index < 2)
        {
            rigid.mass = 100f;
            rigid.maxAngularVelocity = speed;

        }
        else
        {
            rigid.mass = 10f;
            rigid.angularDrag = 1.5f;
        }
        // The anchor shares the barrel's position and parent and stays kinematic, so the joint
        // pins the barrel there and lets it turn only about X.
        GameObject dingdian = new GameObject();
        dingdian.transform.position = transform.position;
        dingdian.transform.parent = transform.parent;
        rigidBodyDingdian = dingdian.gameObject.AddComponent<Rigidbody>();
        rigidBodyDingdian.interpolation = RigidbodyInterpolation.Interpolate;
        rigidBodyDingdian.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
        rigidBodyDingdian.isKinematic = true;
        ConfigurableJoint co = dingdian.gameObject.AddComponent<ConfigurableJoint>();
        co.angularXMotion = ConfigurableJointMotion.Free;
        co.angularYMotion = ConfigurableJointMotion.Locked;
        co.angularZMotion = ConfigurableJointMotion.Locked;
        co.xMotion = ConfigurableJointMotion.Locked;
        co.yMotion = ConfigurableJointMotion.Locked;
        co.zMotion = ConfigurableJointMotion.Locked;
        co.connectedBody=rigid;
        
    }

    void FixedUpdate()
    {
        // After failure, this returns before any torque is applied and stops only the UI_ROLL_MU
        // sound.
        if (GameData.isFail)
        {
            myMotor.ct_motor.motorBiker.controler.myAudio.stopSound(Audio.STATE_AUDIO_NAME.UI_ROLL_MU);
            return;
        }
        if (isRotate&&myMotor!=null)
        {
            // Both tests together mean |barrel Z - motor Z| < dis, for example 50 when dis is 50.
            if (myMotor.motorRigidbody.transform.position.z + dis > transform.position.z)
            {
                if (myMotor.motorRigidbody.transform.position.z - dis < transform.position.z)
                {
                    if (rigid.isKinematic)
                    {
                        rigid.isKinematic = false;
                    }
                    // The impulse is scaled by mass, so heavier barrels get larger pushes: dir 1,
                    // speed 2 and mass 100 give an X torque of -1800 on every physics step in
                    // range.
                    rigid.AddTorque(new Vector3(-dir * speed * 9f * rigid.mass, 0, 0), ForceMode.Impulse);
                    // isAudio marks this barrel as counted in rollCount, so the count and the
                    // sound change once per entry into range.
                    if (!isAudio)
                    {
                        isAudio = true;
                        GameData.rollCount++;
                        if (isMu)
                        {
                            myMotor.ct_motor.motorBiker.controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_ROLL_MU);
                        }
                        else
                        {
                            myMotor.ct_motor.motorBiker.controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_ROLL_TIE);
                        }
                    }
                    return;
                }
                
                
            }
            // Out of range: a counted barrel uncounts itself, and the rolling sound stops only
            // when no barrel is still counted.
            if (isAudio)
            {
                GameData.rollCount--;

                if (GameData.rollCount == 0)
                {
                    myMotor.ct_motor.motorBiker.controler.myAudio.stopSound(Audio.STATE_AUDIO_NAME.UI_ROLL_MU);
                }
            }
            // Returning to kinematic freezes the barrel where it stopped until the motor comes
            // back into range.
            isAudio = false;
            rigid.isKinematic = true;
                }
            }
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.layer==LayerMask.NameToLayer("motor"))
        {
            // Invoke calls setRotate by name, so renaming that method breaks the delayed start for
            // index 1.
            if (index==1)
            {
                Invoke("setRotate", 0.3f);
            }
            else if (rigid.isKinematic)
            {
                rigid.isKinematic = false;
            }
        }
    }

    void setRotate()
    {
        isRotate = true;
    }
    void Start()
    {
        // Range 20 to 30 doubled gives a window of 40 to 60 units, fixed for this barrel.
        dis = UnityEngine.Random.Range(20f, 30f);
        dis *= 2f;

    }
}
