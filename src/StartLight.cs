/*
 * Drives the start countdown lights: an upper and a lower mesh whose first four UVs are rewritten
 * to show the green, red or white region of a texture. Each mesh has its own red and green lens
 * flare. init copies the meshes, allocates UV arrays, instantiates and parents the flares and sets
 * their brightness by map. It then shows step 3. lightUp(int) maps a countdown step to colours and
 * a sound, and lightUp(int, int) writes the UVs and sets the flares. Update replays the motor boom
 * sound a number of times that depends on GameData.motorIndex.
 */
using System;
using UnityEngine;

public class StartLight:MonoBehaviour
{
    public Controler controler;
    public GameObject upObj;
    public GameObject downObj;

    public Mesh upObjMesh;
    public Mesh downObjMesh;

    public Vector2[] upObjMeshUv;
    public Vector2[] downObjMeshUv;

    public Vector2 greenOne = new Vector2(0.439f, 0.872f);
    public Vector2 greenTwo = new Vector2(0.016f, 0.872f);
    public Vector2 greenThree = new Vector2(0.439f, 0.462f);
    public Vector2 greenFour = new Vector2(0.016f, 0.462f);

    public Vector2 redOne = new Vector2(0.439f, 0.0066f);
    public Vector2 redTwo = new Vector2(0.016f, 0.0066f);
    public Vector2 redThree = new Vector2(0.439f, 0.462f);
    public Vector2 redFour = new Vector2(0.016f, 0.462f);

    public Vector2 whiteOne = new Vector2(0.987f, 0.174f);
    public Vector2 whiteTwo = new Vector2(0.617f, 0.174f);
    public Vector2 whiteThree = new Vector2(0.987f, 0.572f);
    public Vector2 whiteFour = new Vector2(0.617f, 0.572f);
    public GameObject redFlare;
    public GameObject redFlare2;
    public GameObject greenFlare;
    public GameObject greenFlare2;
	public float motorBoomStartTime;
	public float motorBoomInvokeTime;
    public int boomCount;
    public int boomMax;

    /// <summary>
    /// isUp 0 drives the upper pair (placed 0.5 above upObj) and any other value the lower pair.
    /// index 0 shows red, 1 shows green, and anything else hides both.
    /// </summary>
    public void flareUp(int isUp, int index)
    {
        if (isUp == 0)
        {
            if (index == 0)
            {
                redFlare.active = true;
                greenFlare.active = false;
                redFlare.transform.position = upObj.transform.position + new Vector3(0f, 0.5f, 0f);
            }
            else if (index == 1)
            {
                redFlare.active = false;
                greenFlare.active = true;
                greenFlare.transform.position = upObj.transform.position + new Vector3(0f, 0.5f, 0f);
            }
            else
            {
                redFlare.active = false;
                greenFlare.active = false;
            }
        }
        else
        {
            if (index == 0)
            {
                redFlare2.active = true;
                greenFlare2.active = false;
                redFlare2.transform.position = downObj.transform.position;
            }
            else if (index == 1)
            {
                redFlare2.active = false;
                greenFlare2.active = true;
                greenFlare2.transform.position = downObj.transform.position;
            }
            else
            {
                redFlare2.active = false;
                greenFlare2.active = false;
            }
        }
    }
    public void init()
    {
        // MeshFilter.mesh gives this object its own mesh copy, so the UV edits below affect only
        // these lights.
        upObjMesh = upObj.GetComponent<MeshFilter>().mesh;
        downObjMesh = downObj.GetComponent<MeshFilter>().mesh;
        // The arrays start zero-filled at full vertex count; only indices 0 to 3 are ever set, so
        // every other vertex gets UV (0,0) and each mesh needs at least four vertices.
        upObjMeshUv = new Vector2[upObjMesh.vertexCount];
		downObjMeshUv = new Vector2[downObjMesh.vertexCount];

		// One prefab is instantiated twice, once for the upper light and once for the lower.
		GameObject temp = Func.resourceLoad("Scene/Particle/RedFlare");

        redFlare = GameObject.Instantiate(temp) as GameObject;
		redFlare2 = GameObject.Instantiate(temp) as GameObject;
		
		temp = Func.resourceLoad("Scene/Particle/GreenFlare");
        greenFlare = GameObject.Instantiate(temp) as GameObject;
		greenFlare2 = GameObject.Instantiate(temp) as GameObject;




        redFlare.gameObject.active = false;
        greenFlare.gameObject.active = false;

        redFlare.transform.parent = transform;
        greenFlare.transform.parent = transform;

		redFlare2.gameObject.active = false;
		greenFlare2.gameObject.active = false;
		
		redFlare2.transform.parent = transform;
		greenFlare2.transform.parent = transform;

		// Maps 2, 4 and 10 use dimmer flares (0.25 red, 0.2 green) than all others (0.5, 0.3).
		if (Func.getMapIndex(GameData.bigMapIndex, GameData.smallMapIndex) == 2 || Func.getMapIndex(GameData.bigMapIndex,GameData.smallMapIndex) == 4 || Func.getMapIndex(GameData.bigMapIndex,GameData.smallMapIndex) == 10)
        {
		redFlare.GetComponent<LensFlare>().brightness = 0.25f;
		redFlare2.GetComponent<LensFlare>().brightness = 0.25f;
		greenFlare.GetComponent<LensFlare>().brightness = 0.2f;
		greenFlare2.GetComponent<LensFlare>().brightness = 0.2f;
        }
        else
        {
            redFlare.GetComponent<LensFlare>().brightness = 0.5f;
            redFlare2.GetComponent<LensFlare>().brightness = 0.5f;
            greenFlare.GetComponent<LensFlare>().brightness = 0.3f;
            greenFlare2.GetComponent<LensFlare>().brightness = 0.3f;
        }
        lightUp(3);
    }

    public void lightUp(int index)
    {
        // Step 3 starts the boom timing and writes colour 0 to both lights; step 2 writes colour 2
        // on top and 0 below. Step 1 writes colour 2 to both, and any other step plays the second
        // sound and writes colour 1 to both.
        if (index == 3)
        {
            motorBoomStart();
            lightUp(0, 0);
            lightUp(1, 0);
        }
        else if (index == 2)
        {
            controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_COUNT_DOWN_FIRST);
            lightUp(0,2);
            lightUp(1,0);
        }
        else if (index == 1)
        {
            controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_COUNT_DOWN_FIRST);
            lightUp(0, 2);
            lightUp(1,2);
        }
        else 
        {
            controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_COUNT_DOWN_SECOND);
            lightUp(0, 1);
            lightUp(1,1);

        }
    }
    public void lightUp(int upOrDown,int lightColor)
    {
        if (upOrDown == 0)
        {
            // lightColor 0 writes the green UV set with flare index 0, 1 writes the red set with
            // flare index 1, and anything else writes the white set with flare index 2.
            if (lightColor == 0)
            {
                upObjMeshUv[0] = greenOne;
                upObjMeshUv[1] = greenTwo;
                upObjMeshUv[2] = greenThree;
                upObjMeshUv[3] = greenFour;
                flareUp(0, 0);

            }
            else if (lightColor == 1)
            {
                upObjMeshUv[0] = redOne;
                upObjMeshUv[1] = redTwo;
                upObjMeshUv[2] = redThree;
                upObjMeshUv[3] = redFour; flareUp(0, 1);
            }
            else
            {
                upObjMeshUv[0] = whiteOne;
                upObjMeshUv[1] = whiteTwo;
                upObjMeshUv[2] = whiteThree;
                upObjMeshUv[3] = whiteFour;
                flareUp(0, 2);
            }
            // The array must be assigned back to the mesh; editing it alone does not change what
            // is drawn.
            upObjMesh.uv = upObjMeshUv;
        }
        else
        {
            if (lightColor == 0)
            {
                downObjMeshUv[0] = greenOne;
                downObjMeshUv[1] = greenTwo;
                downObjMeshUv[2] = greenThree;
                downObjMeshUv[3] = greenFour;
                flareUp(1, 0);
            }
            else if (lightColor == 1)
            {
                downObjMeshUv[0] = redOne;
                downObjMeshUv[1] = redTwo;
                downObjMeshUv[2] = redThree;
                downObjMeshUv[3] = redFour;
                flareUp(1, 1);
            }
            else
            {
                downObjMeshUv[0] = whiteOne;
                downObjMeshUv[1] = whiteTwo;
                downObjMeshUv[2] = whiteThree;
                downObjMeshUv[3] = whiteFour;
                flareUp(1, 2);
            }
            downObjMesh.uv = downObjMeshUv;
        }
    }
	public void motorBoomStart()
	{
		motorBoomStartTime = Time.time;
		// With boomMax 1 the sound plays twice, at each invoke interval. motorIndex 4 plays once
		// after 0.9 s, and any other index keeps the previous interval.
		boomMax=1;
		if(GameData.motorIndex==0)
		{
			motorBoomInvokeTime=0.4f;
		}
		else if(GameData.motorIndex==1)
		{
			motorBoomInvokeTime=0.4f;
		}
		else if(GameData.motorIndex==2)
		{
            motorBoomInvokeTime = .5f;
		}
		else if(GameData.motorIndex==3)
		{
			motorBoomInvokeTime=0.4f;
		}
		else if(GameData.motorIndex==4)
		{
		    motorBoomInvokeTime=0.9f;
            boomMax = 0;

		}
		boomCount=0;
	}
    void Update()
    {
        if (Time.time - motorBoomStartTime >= motorBoomInvokeTime)
        {
            // Trace with boomMax 1: count 0 passes and becomes 1, count 1 passes and becomes 2,
            // and then plays stop.
            if (boomCount <= boomMax)
            {
                // Resetting the start time spaces the plays one interval apart.
                motorBoomStartTime = Time.time;
                boomCount++;
                controler.myAudio.motorBoomChoice(GameData.motorIndex);
            }
           
           
        }

    }
}
