/*
 * Splash effect placed at the back wheel's contact point. start aims the emitter along the wheel's
 * velocity there and turns emission on. end only stops emitting and leaves the object active.
 */
using UnityEngine;
public class SplashParticle:BaseParticle
{
    public override void end()
    {
        isStart = false;
        particleEmitter.emit = false;
        
    }

    public override void start()
    {
        if (DebugGame.isParticleSystemHave)
        {

            isStart = true;
            gameObject.active = true;
            gameObject.transform.position = ct_particle.controler.ct_motor.myMotor.backWheel.point;
            // The wheel's velocity at the contact point is normalised and scaled to 10; a
            // near-zero velocity gives a zero vector.
            particleEmitter.worldVelocity = ct_particle.controler.ct_motor.myMotor.backWheel.wheelRigidbody.GetPointVelocity(ct_particle.controler.ct_motor.myMotor.backWheel.point).normalized * 10f;
            
            particleEmitter.emit = true;

        }

    }
}
