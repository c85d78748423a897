/*
 * Runs a start-light countdown: startReady arms it, and Update then lights 2, 1 and 0 at intervals
 * just over one second apart before setting isReady, which CT_Game polls.
 */
using UnityEngine;

public class CT_GetReady : MonoBehaviour
{
	public bool isReady;
	
	public float startTime;
	
	public bool isStart;
	
	public StartLight startLight;
	
	public Controler controler;
	
	int index = 3;

	public void endReady ()
	{
		startLight.lightUp (0);
	}

	public void reset ()
	{
		isReady = false;
		
		index = 3;

		isStart = false;
	}

	public void startReady ()
	{
		reset ();
		
		isStart = true;
		
		startTime = Time.time;
	}
	
	void Update ()
	{
		if (!isReady && isStart && Time.time - startTime > 1f) {
			index--;
			
			if (index > 0) {
				startLight.lightUp (index);
			
				startTime = Time.time;
			} else {
				// At index 0 the countdown ends, and teaching mode starts here when enabled.
				startLight.lightUp (index);
				
				isReady = true;
				
				isStart = false;
				
				if (GameData.isTeach) {
					controler.teachUI.startTeach ();
					
					controler.gameUIController.isTeach = true;
				}
			}
		}
	}
}
