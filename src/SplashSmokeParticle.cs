/*
 * Smoke at the back wheel's contact point, raised 0.2 up. It is placed only in start, so it does
 * not follow the wheel afterwards; end only stops emitting.
 */
using UnityEngine;
public class SplashSmokeParticle:BaseParticle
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
            gameObject.transform.position = ct_particle.controler.ct_motor.myMotor.backWheel.point + new Vector3(0f, .2f, 0f);
            particleEmitter.emit = true;

        }

    }
}
