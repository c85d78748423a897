/*
 * Forwards the biker to its pipe. Any collider on the biker layer whose name contains Spine
 * switches the pipe in while it stays and out when it leaves, unless the run has failed.
 */
using UnityEngine;

public class ConcretepipeTrigger : MonoBehaviour {
	
	public Concretepipe pipe;
	
	public string s;

	void OnTriggerStay(Collider collision)
	{
		
		if(!GameData.isFail)
		{
			if(collision.gameObject.layer == LayerMask.NameToLayer("biker"))
			{
				if(collision.gameObject.name.Contains("Spine"))
				{
					pipe.motorIsIn();
				}
			}
		}
	}
	
	void OnTriggerExit(Collider collision)
	{
		if(!GameData.isFail)
		{
			if(collision.gameObject.layer == LayerMask.NameToLayer("biker"))
			{
				if(collision.gameObject.name.Contains("Spine"))
				{
					pipe.motorIsOut();
				}
			}
		}
	}
}
