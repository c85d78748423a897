/*
 * While the game has started and the trigger is in use, a collider on the motor layer staying
 * inside fires trigger, which, unless the run failed, reports the checkpoint, lights the display,
 * removes the trigger and in tutorials advances the teaching UI.
 */
using UnityEngine;

public class CheckPointTrigger : BaseTrigger {
	public Transform checkPointTransform;
	public GameObject displayObj;
	
	public void displayObjAnimation(){
		ct_game.controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_COUNT_DOWN_OTHER);
		TrafficLght trafficLight = displayObj.GetComponent<TrafficLght>();
		trafficLight.lightUp(0,1);
		trafficLight.lightUp(1,2);
	}
	
	void OnTriggerStay(Collider collider){
		if((GameData.isStart == true) && (isUse == true)){
			if(collider.gameObject.layer == LayerMask.NameToLayer("motor")){
				trigger();
			}
		}
	}
	
	public override void trigger(){
		if(!GameData.isFail){
			ct_game.reachCheckPoint(checkPointTransform);
			displayObjAnimation();
			destoryTrigger();
			if(GameData.isTeach){
				ct_game.controler.teachUI.pointStart();
			}
		}
	}
}
