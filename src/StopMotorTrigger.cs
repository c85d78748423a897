/*
 * When the motor enters an in-use stop trigger before failure, the trigger calls destoryTrigger
 * and ends the run as a goal, unless the motor is already dead.
 */
using UnityEngine;

public class StopMotorTrigger:BaseTrigger
{

    void OnTriggerEnter(Collider collider)
    {
        if (isUse && !GameData.isFail && collider.gameObject.layer == LayerMask.NameToLayer("motor"))
        {
            trigger();
        }

    }
    public override void trigger()
    {

        // Checked again because trigger is public and can be called without the collision guard
        // above.
        if (isUse)
        {
            destoryTrigger();
            if (!ct_game.controler.ct_motor.myMotor.isDie)
            {
                ct_game.controler.ct_motor.motorReachGoal();
            }


        }
    }
}
