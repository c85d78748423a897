/*
 * Shows a particle effect at a start point and hides it again, setting the isStart flag from the
 * base class to match.
 */
using UnityEngine;

public class MarshParticle : BaseParticle
{
	public override void end()
	{
		isStart = false;
		gameObject.active = false;
	}
	
	public override void start()
	{
		// While this debug switch is off, start does nothing and isStart stays false.
		if(DebugGame.isParticleSystemHave)
		{
			isStart = true;
			gameObject.active = true;
			gameObject.transform.position = startTransform.position;
	        if (!gameObject.GetComponent<ParticleSystem>().isPlaying)
	         	gameObject.GetComponent<ParticleSystem>().Play();
		}
	}
}
