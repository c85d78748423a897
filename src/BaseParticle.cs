using UnityEngine;

/// <summary>
/// A particle effect registered with CT_Particle and started or ended by the game. startTransform
/// is the point it starts from or follows.
/// </summary>
public abstract class BaseParticle : MonoBehaviour
{
	public CT_Particle ct_particle;

	//粒子物体
	public GameObject particle;

	//起始点
	public Transform startTransform;

	//是否正在播放
	public bool isStart;

	public ParticleSystem myParticleSystem;

	public abstract void start();

	public abstract void end();
}
