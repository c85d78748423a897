/*
 * A pipe the biker can pass through. addMessage gives it a smaller child trigger whose
 * ConcretepipeTrigger points back here, plus a hidden second model loaded from resources. While
 * the biker is inside, the pipe's own renderer is off and the second model is shown; motorIsOut
 * and reset undo this. addMessage must run before the other methods, which use hideObj.
 */
using UnityEngine;

public class Concretepipe : MonoBehaviour
{
	public bool isIn;
	
	public GameObject hideObj;
	
	public GameObject hidePipe;
	
	public void addMessage(GameObject trigger)
	{
		
		hidePipe = Instantiate(trigger) as GameObject;
		
		hidePipe.transform.position = transform.position;
		hidePipe.transform.rotation = transform.rotation;
		hidePipe.transform.localScale = transform.localScale;
		
		hidePipe.name = gameObject.name + "_trigger";
		
		// The trigger is scaled to 20% of the pipe's scale on x and y and 65% on z, replacing the
		// full copy of the scale set just above.
		hidePipe.transform.localScale = new Vector3(transform.localScale.x * 0.20F, 
			transform.localScale.y * 0.20F, transform.localScale.z * 0.65F);
		
		hidePipe.transform.parent = gameObject.transform;
		
		hidePipe.AddComponent<ConcretepipeTrigger>().pipe = this;

        hideObj = Func.resourceLoad("Scene/DecomposeScene/prefabs/daoju/teshu/shuiniguan");

        hideObj = Instantiate(hideObj) as GameObject;

        hideObj.transform.position = transform.position;

        hideObj.transform.localScale = transform.localScale;
         
        hideObj.transform.rotation = transform.rotation;

        hideObj.active = false;

        hideObj.transform.parent = transform;

	}
	
	public void motorIsIn()
	{
		if(!isIn)
		{
			isIn = true;
			
			gameObject.renderer.enabled = false;

            hideObj.active = true;
		}
	}
	
	public void motorIsOut()
	{
		if(isIn)
		{
			isIn = false;
			
			gameObject.renderer.enabled = true;

            hideObj.active = false;
		}
	}
	
	public void reset()
	{
		isIn = false;
        gameObject.renderer.enabled = true;
        hideObj.active = false;
	}
	
}
