/*
 * Snow effect that, while started, stays at a fixed offset from startTransform every frame; end
 * turns the whole object off.
 */
using UnityEngine;

public class SnowParticle:BaseParticle
{
    public override void end()
    {
        isStart = false;
        gameObject.active = false;

    }

    /// <summary>
    /// World-space offset added to startTransform's position in both start and Update.
    /// </summary>
    public Vector3 position = new Vector3(-5f, 4f, 2f);
    void Update()
    {
        if (isStart)
        {
            gameObject.transform.position = startTransform.position + position;
        }
    }
    public override void start()
    {
        if (DebugGame.isParticleSystemHave && DebugGame.isParticleSystemHave)
        {
            isStart = true;
            gameObject.active = true;
            gameObject.transform.position = startTransform.position + position;
        }
    }
}
