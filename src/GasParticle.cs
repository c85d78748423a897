/*
 * Shows a gas particle effect at startTransform and parents it there, lowering emission to 2–5 on
 * small screens; end hides it again.
 */
using UnityEngine;

public class GasParticle : BaseParticle {

	
	public override void start()
	{
		if(DebugGame.isParticleSystemHave&&!isStart)
		{
			if(GameData.isSmallScreen)
			{
				gameObject.particleEmitter.minEmission=2;
				gameObject.particleEmitter.maxEmission=5;
				
			}
			isStart=true;
			gameObject.active=true;
			gameObject.transform.position=startTransform.position;
			gameObject.transform.parent=startTransform;
		}
	}
	public override void end()
	{
		isStart=false;
		gameObject.active=false;
	}
}
