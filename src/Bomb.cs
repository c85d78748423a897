/*
 * One-shot explosive. Start creates an explosion particle prefab as an inactive child at the
 * bomb's position. It uses Controler.instance when no controller is assigned. The first hit from a
 * "motor", "biker" or "moveObj" layer object shows and plays the particles, hides this renderer
 * and plays the bomb sound, then stops the particles a second later. Motor and biker hits also
 * call the biker's explosion, and moveObj hits launch the other body.
 */
using UnityEngine;


public class Bomb : MonoBehaviour
{

    public Controler controler;

    /// <summary>
    /// Latch set on the first qualifying hit; while it is true, every later collision is ignored.
    /// </summary>
    public bool isTrigger;

    public GameObject bomeParticle;

    public ParticleSystem particle;

    /// <summary>
    /// Passes 0 for a "motor" layer hit and 1 for a "biker" layer hit.
    /// </summary>
    public void bomb( int index)
    {
        controler.ct_motor.motorBiker.explosion(index);
    }

    void OnCollisionEnter(Collision collision)
    {
        if (!isTrigger)
        {
			if (collision.gameObject.layer == LayerMask.NameToLayer("motor") || collision.gameObject.layer == LayerMask.NameToLayer("biker"))
			{
				isTrigger = true;
				bomeParticle.gameObject.active = true;
				particle.Play();
				if (collision.gameObject.layer == LayerMask.NameToLayer("motor"))
				{
					bomb(0);
				}
				else
				{
					bomb(1);
				}
				Invoke("particleStop", 1.0f);
				gameObject.renderer.enabled = false;
                controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_BOMB);
			}

			if (collision.gameObject.layer == LayerMask.NameToLayer("moveObj"))
			{
				isTrigger = true;
				bomeParticle.gameObject.active = true;
				particle.Play();
				Invoke("particleStop", 1.0f);
				gameObject.renderer.enabled = false;
				
				// x stays 0, y is 6 to 8 and z is 2 to 5, and this replaces the body's velocity
				// instead of adding to it.
				Vector3 velocity = new Vector3( 0, UnityEngine.Random.Range( 6f, 8f ), UnityEngine.Random.Range( 2f, 5f ) );
				collision.gameObject.rigidbody.velocity = velocity;
                controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_BOMB);
			}

        }
    }
    public void particleStop()
    {
        particle.Stop();
    }

    void Start()
    {
        GameObject particleObj = Resources.Load("Scene/Particle/explosion") as GameObject;
        bomeParticle = Instantiate(particleObj) as GameObject;
        particle = bomeParticle.GetComponent<ParticleSystem>();
        bomeParticle.gameObject.active = false;
        bomeParticle.transform.position = this.transform.position;
        bomeParticle.transform.parent = this.transform;

        if (controler == null)
        {
            controler = Controler.instance;
        }
    }

    
}
