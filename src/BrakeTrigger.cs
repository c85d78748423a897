/*
 * Starts the brake tutorial when a "motor" layer collider stays inside during a started, unfailed
 * game, then calls destoryTrigger.
 */
using UnityEngine;

public class BrakeTrigger : BaseTrigger
{

    public Transform checkPointTransform;

    public GameObject displayObj;

    public override void trigger()
    {
        ct_game.controler.teachUI.brakeStart();
        destoryTrigger();
    }

    void OnTriggerStay(Collider collider)
    {
        if (GameData.isStart && isUse && !GameData.isFail
			&& collider.gameObject.layer == LayerMask.NameToLayer("motor")) trigger();
    }
}
