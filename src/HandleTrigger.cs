/*
 * When the motor stays inside this trigger during a started, unfailed run, starts the handle
 * lesson and removes the trigger.
 */
using UnityEngine;

public class HandleTrigger : BaseTrigger
{
	public Transform checkPointTransform;
	
	void OnTriggerStay(Collider collider)
	{
		if(GameData.isStart&&isUse)
		{
			if(collider.gameObject.layer==LayerMask.NameToLayer(GlobalDefine.MOTOR_LAYER)&&!GameData.isFail)
			{
				//碰住新手教程操作trigger
				trigger();
			}	
		}
	}
	
	public override void trigger()
	{
		ct_game.controler.teachUI.handleStart();
		destoryTrigger();
	}
}
