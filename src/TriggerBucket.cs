/*
 * Sets up a bucket prop by scanning its transforms, itself included. A JointMoveObj is added to
 * any part whose name contains cf-ttd, and a TriggerBucket_heavyObj to any part whose name
 * contains cf-sna; the two are then linked.
 */
using System;
using UnityEngine;

public class TriggerBucket : MonoBehaviour
{
    public void buildTrigger(Controler controler, string name) {
        JointMoveObj jointRotatePlate= null;
        TriggerBucket_heavyObj heavyObj = null;
        foreach (Transform transform in gameObject.GetComponentsInChildren<Transform>())
        {{
                if (transform.name.Contains("cf-ttd"))
                {
                    jointRotatePlate = transform.gameObject.AddComponent<JointMoveObj>();
                    jointRotatePlate.createJoint("a|4|1", 0);
                }

                if ((transform.name.Contains("cf-sna")))
                {
                                        
                    heavyObj = transform.gameObject.AddComponent<TriggerBucket_heavyObj>();
                    // The heavy object's mass is the motor's total mass times 3000; for example, a
                    // mass of 2 gives 6000.
                    heavyObj.createHeavyObj(controler.ct_motor.myMotor.motorAllMass * 3000, controler, name);
                }
                
            }
        }

        // If several parts match a name, the last one found is linked. At least one cf-sna part
        // must exist, or heavyObj is still null here and this assignment throws.
        heavyObj.jointRotatePlate = jointRotatePlate;
    }
}
