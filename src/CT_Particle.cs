/*
 * Keeps a string-keyed registry of particle objects, renaming and parenting each one under this
 * object on registration, and destroys them all on reset; registering the same key twice throws
 * from Dictionary.Add.
 */
using UnityEngine;
using System.Collections.Generic;

public class CT_Particle : MonoBehaviour {
	public Controler controler;
	public Dictionary<string,BaseParticle> baseParticleDir = new Dictionary<string,BaseParticle>();
	public int sumNumber;

	public void register(BaseParticle baseParticle,string s){
		baseParticleDir.Add(s,baseParticle);
		baseParticle.ct_particle = this;
		baseParticle.gameObject.name = s;
		baseParticle.transform.parent = transform; 
	}

	public void reset(){
		foreach(KeyValuePair<string,BaseParticle> each in baseParticleDir){
			DestroyImmediate(each.Value.gameObject);
		}
		baseParticleDir.Clear();
	}
}
