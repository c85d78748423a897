/*
 * Shows a flame particle pinned to startTransform that grows with GamingStorageData.flamePushTime,
 * and starts and hides it through BaseParticle's start and end.
 */
using UnityEngine;

public class FlushFlameParticle : BaseParticle {
	public override void end() {
		isStart = false;
		gameObject.active = false;
	}
	
	public override void start() {
		if(DebugGame.isParticleSystemHave && !isStart) {
			if(myParticleSystem == null) {
				myParticleSystem = gameObject.GetComponent<ParticleSystem>();
			}
			isStart = true;
			gameObject.active = true;
			gameObject.transform.position = startTransform.position;
			gameObject.transform.parent = startTransform;
			if(!myParticleSystem.isPlaying) {
				myParticleSystem.Play();
			}
		}
	}
	
	void Update() {
		if(isStart) {
			gameObject.transform.position = startTransform.position;
			gameObject.transform.eulerAngles = startTransform.eulerAngles;
			// Size runs from 0.2 at zero push time to 0.5 when flamePushTime equals
			// AdjustData.maxFlameTime.
			myParticleSystem.startSize = 0.3f * (GamingStorageData.flamePushTime / AdjustData.maxFlameTime) + 0.2f;
		}
	}
}
