/*
 * When a "motor"-layer collider enters while isUse is set, ends the game and destroys the trigger.
 */
using UnityEngine;

public class EndTrigger : BaseTrigger {
	
	void OnTriggerEnter(Collider collider){
		if(isUse){
			if(collider.gameObject.layer == LayerMask.NameToLayer("motor")){
				trigger();
			}
		}
	}
	
  	public override void trigger(){
  		ct_game.gameEnd();
  		destoryTrigger();
  	}
}
