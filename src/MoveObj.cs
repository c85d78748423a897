using UnityEngine;

public partial class MoveObj : MonoBehaviour
{
    public float mass;
    public MoveObjTrigger moveObjTrigger;
    public float min;
    public float max;
    public float distance;
    public float speed;
    public bool isStay;
    public float startTime;
    public float stayTime = 0.5f;


    /// <summary>
    /// Starts kinematic without gravity, so the object hangs in place until a hit or its trigger
    /// releases it.
    /// </summary>
    public void rigidBodyInit()
    {
        gameObject.AddComponent<Rigidbody>();
        rigidbody.mass = mass;
        rigidbody.useGravity = false;
        rigidbody.interpolation = RigidbodyInterpolation.Interpolate;
        rigidbody.isKinematic = true;
        // Uses the same plane constraints as the bike.
        rigidbody.constraints = RigidbodyConstraints.FreezePositionX |
                                RigidbodyConstraints.FreezeRotationZ |
                                RigidbodyConstraints.FreezeRotationY;
    }

    /// <summary>
    /// The name is split by Seperator_Para_Array. Field 1, if present, replaces the default mass of
    /// 4.
    /// </summary>
    public void createMoveTrigger(string name)
    {
        mass = 4;
        string[] fields = name.Split(GlobalDefine.Seperator_Para_Array);
        if (fields.Length > 1)
        {
            mass = Func.parseStr(fields[1]);
        }

        //刚体初始化
        rigidBodyInit();

        gameObject.layer = LayerMask.NameToLayer("moveObj");
    }

    public void createFireBucket()
    {
        // Fire is skipped on small screens. It is parented here so it moves with this object.
        if (!GameData.isSmallScreen)
        {
            GameObject fire = Instantiate(Func.resourceLoad("Scene/Particle/Fire")) as GameObject;
            fire.transform.position = transform.position;
            fire.transform.parent = transform;
        }
    }

    /// <summary>
    /// Fields 1 to 5 are mass, min, max, distance and speed, and -1 keeps a field's default. Once a
    /// separator is present, all five fields must exist.
    /// </summary>
    public void createMoveTrigger(GameObject triggerObj,string name,int index)
    {
        mass = 65;
        min = -100;
        max = 100;
        distance = -10;
        speed = 1;
        string[] fields = name.Split(GlobalDefine.Seperator_Para_Array);
        if (fields.Length > 1)
        {
            mass = Func.parseStr(fields[1]);
            if (mass == -1)
            {
                mass = 65;
            }
            min = Func.parseStr(fields[2]);
            if (min == -1)
            {
                min = -100;
            }

            max = Func.parseStr(fields[3]);
            if (max == -1)
            {
                max = 100;
            }

            distance = Func.parseStr(fields[4]);
            if (distance == -1)
            {
                distance = -10;
            }

            speed = Func.parseStr(fields[5]);
            if (speed == -1)
            {
                speed = 1;
            }
        }

        //刚体初始化
        rigidBodyInit();
        // Only index 0 gets fire.
        if (index == 0)
        {
            createFireBucket();
        }

        //\触发器初始化
        GameObject trigger = Instantiate(triggerObj) as GameObject;
        trigger.name = gameObject.name + "_trigger";
        trigger.transform.parent = transform.parent;
        moveObjTrigger = trigger.AddComponent<MoveObjTrigger>();
        moveObjTrigger.createTrigger(transform.position + new Vector3(0, 0, distance), min, max);
        moveObjTrigger.moveObj = this;
        gameObject.layer = LayerMask.NameToLayer("moveObj");
    }


    /// <summary>
    /// A motor hit drops a non-stay object at once. A stay object only records the time, and
    /// OnCollisionStay drops it after stayTime.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        if (rigidbody != null)
        {
            if (collision.gameObject.layer == LayerMask.NameToLayer("motor"))
            {
                // Nothing is released after a fail or a finish.
                if (GameData.isOver || GameData.isFail)
                {
                    return;
                }
                if (!isStay)
                {
                    // useGravity doubles as the released flag, so release happens once.
                    if (!rigidbody.useGravity)
                    {
                        rigidbody.isKinematic = false;
                        rigidbody.useGravity = true;
                    }
                }
                else
                {
                    startTime = Time.time;
                }
            }
            if (collision.gameObject.layer == LayerMask.NameToLayer("moveObj"))
            {
                // A falling moveObj releases this one the same way, except between two objects
                // whose names both contain "cf-xza".
                if (!(collision.gameObject.name.Contains("cf-xza")  && gameObject.name.Contains("cf-xza")))
                {
                    // Only a non-kinematic, already falling neighbour counts.
                    if (!collision.gameObject.GetComponent<MoveObj>().rigidbody.isKinematic)
                    {
                        if (!isStay)
                        {
                            if (!rigidbody.useGravity)
                            {
                                rigidbody.isKinematic = false;
                                rigidbody.useGravity = true;
                            }
                        }
                        else
                        {
                            startTime = Time.time;
                        }
                    }
                }
            }
            
        }
    }
    void OnCollisionStay(Collision collision)
    {
        if (rigidbody != null && !GameData.isOver && !GameData.isFail)
        {
            if (collision.gameObject.layer == LayerMask.NameToLayer("motor") && isStay)
            {
                // With a stayTime of 0.5, touching it for more than 0.5 s releases it.
                if (Time.time - startTime > stayTime)
                {
                    if (!rigidbody.useGravity)
                    {
                        rigidbody.isKinematic = false;
                        rigidbody.useGravity = true;
                    }
                }
            }
            if (collision.gameObject.layer == LayerMask.NameToLayer("moveObj") &&
                !collision.gameObject.GetComponent<MoveObj>().rigidbody.isKinematic)
            {
                if (isStay)
                {
                    if (Time.time - startTime > stayTime)
                    {
                        if (!rigidbody.useGravity)
                        {
                            rigidbody.isKinematic = false;
                            rigidbody.useGravity = true;

                        }
                    }
                }
            }
        }

    }
    
}
