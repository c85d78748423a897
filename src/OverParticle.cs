using UnityEngine;

public partial class OverParticle : MonoBehaviour {
	
	/// <summary>
	/// Holds references only. No behaviour lives here.
	/// </summary>
	public ParticleSystem myParticleSystem;//终点时的火星
	public ParticleSystem spark;
	
}
