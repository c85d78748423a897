/*
 * Star-award node. start shows the star and its light, fires the particle and plays both appear
 * animations. Update sets isEnd once the star animation stops, which checkIsEnd reports. reset
 * returns the node to unstarted and hides the particle only if the node had finished; display
 * shows the star without animation.
 */
using System;
using UnityEngine;

public class StarAdd:ChildNode
{

    public override bool checkIsEnd()
    {
        return isEnd;

    }
    public GameObject star;
    public GameObject starLight;
    public float lightTurnSpeed;
    public ParticleSystem starParticle;
    public void reset()

    {
        if (isEnd)
        {
            starParticle.gameObject.active = false;
        }
        isEnd = false;
        isStart = false;
    }
    public override void start()
    {
        isStart = true;
        starLight.active = true;
        star.active = true;
        starParticle.gameObject.active = true;
        starParticle.transform.position = starLight.transform.position;
        starParticle.Play();
        star.animation.Play("starAppear");
        starLight.animation.Play("starLightAppear");
        // A random speed of 16 to 24 degrees per second makes each star's light spin differently.
        lightTurnSpeed = UnityEngine.Random.Range(16f, 24f);

    }

    void Update()
    {
        // Completion is tied to the star's animation alone; the light animation may still be
        // playing.
        if (isStart&&!star.animation.isPlaying)
        {
            isEnd = true;
            isStart = false;


        }
        // The light spins on every frame, even before start or after the node ends.
        starLight.transform.Rotate(new Vector3(0f, lightTurnSpeed * Time.deltaTime, 0f));

    }

    public void display()
    {
        starLight.active = true;
        star.active = true;
        this.lightTurnSpeed = UnityEngine.Random.Range(16f, 24f);
    }

}
