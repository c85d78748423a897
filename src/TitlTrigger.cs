/*
 * Trigger volume that starts the tutorial's tilt step when the motor stays in it during a started,
 * not failed game; it then calls destoryTrigger.
 */
using UnityEngine;

public class TitlTrigger : BaseTrigger
{
    public Transform checkPointTransform;
    public GameObject displayObj;
    
    void OnTriggerStay(Collider collider)
    {
        if (GameData.isStart && isUse && !GameData.isFail)
        {
            // Only colliders on the motor layer count.
            if (collider.gameObject.layer == LayerMask.NameToLayer("motor"))
            {
               
                trigger();

            }
        }
    }

    public override void trigger()
    {
        ct_game.controler.teachUI.titlStart();
        destoryTrigger();
    }
}
