/*
 * Shows the state of a two-lamp traffic light by rewriting the UVs of the upper and lower lamp
 * meshes and switching lens-flare objects on and off. init grabs both meshes and sizes UV arrays
 * to their vertex counts. It then creates two red and two green flare instances parented to this
 * object, sets their brightness by map, and starts the lamps. lightUp must run after init, since
 * it writes into the arrays and meshes that init prepares, and it calls flareUp for the same lamp.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class TrafficLght : MonoBehaviour
{
    public GameObject upObj, downObj;
    public Mesh upObjMesh, downObjMesh;
    public Vector2[] upObjMeshUv, downObjMeshUv;

    public GameObject redFlare,
        greenFlare,
        redFlare2,
        greenFlare2;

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

    public void init()
    {
        // Reading MeshFilter.mesh gives this object its own mesh instance, so the UV changes below
        // affect only this light.
        upObjMesh = upObj.GetComponent<MeshFilter>().mesh;  //获取mesh信息
        downObjMesh = downObj.GetComponent<MeshFilter>().mesh;
        // The arrays match the vertex count, but lightUp sets only entries 0 to 3. Each mesh
        // therefore needs at least four vertices, and any further vertices keep UV (0,0).
        upObjMeshUv = new Vector2[upObjMesh.vertexCount];   //根据顶点数设置纹理
        downObjMeshUv = new Vector2[downObjMesh.vertexCount];

        // Each prefab is instantiated twice, one copy per lamp; the copies start inactive and
        // become children of this light.
        GameObject prefab = Func.resourceLoad("Scene/Particle/RedFlare");
        redFlare = Instantiate(prefab) as GameObject;
        redFlare2 = Instantiate(prefab) as GameObject;
        prefab = Func.resourceLoad("Scene/Particle/GreenFlare");
        greenFlare = Instantiate(prefab) as GameObject;
        greenFlare2 = Instantiate(prefab) as GameObject;

        redFlare.gameObject.active = false;
        greenFlare.gameObject.active = false;
        redFlare.transform.parent = transform;
        greenFlare.transform.parent = transform;

        redFlare2.gameObject.active = false;
        greenFlare2.gameObject.active = false;
        redFlare2.transform.parent = transform;
        greenFlare2.transform.parent = transform;

        // Map indices 2, 4 and 10 get dimmer flares (red 0.25, green 0.2) than all other maps (red
        // 0.5, green 0.3).
        if (Func.getMapIndex(GameData.bigMapIndex, GameData.smallMapIndex) == 2 || Func.getMapIndex(GameData.bigMapIndex, GameData.smallMapIndex) == 4 || Func.getMapIndex(GameData.bigMapIndex, GameData.smallMapIndex) == 10)
        {
            redFlare.GetComponent<LensFlare>().brightness = 0.25f;
            redFlare2.GetComponent<LensFlare>().brightness = 0.25f;
            greenFlare.GetComponent<LensFlare>().brightness = 0.2f;
            greenFlare2.GetComponent<LensFlare>().brightness = 0.2f;
        } else
        {
            redFlare.GetComponent<LensFlare>().brightness = 0.5f;
            redFlare2.GetComponent<LensFlare>().brightness = 0.5f;
            greenFlare.GetComponent<LensFlare>().brightness = 0.3f;
            greenFlare2.GetComponent<LensFlare>().brightness = 0.3f;
        }

        // The upper lamp starts in colour state 2, which shows no flare, and the lower lamp in
        // colour state 0.
        lightUp(0, 2);
        lightUp(1, 0);
    }

//设置灯的颜色:0,up;1,down;0,green;1,red;2,white
    public void lightUp(int upOrDown, int lightColor)
    {
        // Four UV corners from the chosen colour set are copied into the lamp's array, and flareUp
        // is called with the same lamp and colour numbers. Any colour other than 0 or 1 falls to
        // the white set.
        if (upOrDown == 0)
        { 
            if (lightColor == 0)
            {
                upObjMeshUv[0] = greenOne;
                upObjMeshUv[1] = greenTwo;
                upObjMeshUv[2] = greenThree;
                upObjMeshUv[3] = greenFour;
                flareUp(0, 0);
            } else if (lightColor == 1)
            {
                upObjMeshUv[0] = redOne;
                upObjMeshUv[1] = redTwo;
                upObjMeshUv[2] = redThree;
                upObjMeshUv[3] = redFour;
                flareUp(0, 1);
            } else
            {
                upObjMeshUv[0] = whiteOne;
                upObjMeshUv[1] = whiteTwo;
                upObjMeshUv[2] = whiteThree;
                upObjMeshUv[3] = whiteFour;
                flareUp(0, 2);
            }

            // Assigning the array back to mesh.uv is what updates the mesh; changing the field's
            // entries alone does not.
            upObjMesh.uv = upObjMeshUv;
        } else
        {
           
            if (lightColor == 0)
            {
                downObjMeshUv[0] = greenOne;
                downObjMeshUv[1] = greenTwo;
                downObjMeshUv[2] = greenThree;
                downObjMeshUv[3] = greenFour;
                flareUp(1, 0);
            } else if (lightColor == 1)
            {
                downObjMeshUv[0] = redOne;
                downObjMeshUv[1] = redTwo;
                downObjMeshUv[2] = redThree;
                downObjMeshUv[3] = redFour;
                flareUp(1, 1);
            } else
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

//控制灯光光源抖动，传入才能调整位置
    public void flareUp(int isUp, int index)
    {       
        // For each lamp, index 0 activates the red flare, 1 the green flare, and any other value
        // hides both. The flare switched on is moved to that lamp's position, so at most one flare
        // per lamp is active.
        if (isUp == 0)
        {
            if (index == 0)
            {
                redFlare.active = true;
                greenFlare.active = false;
                redFlare.transform.position = upObj.transform.position;                
            } else if (index == 1)
            {
                redFlare.active = false;
                greenFlare.active = true;
                greenFlare.transform.position = upObj.transform.position;                

            } else
            {
                redFlare.active = false;
                greenFlare.active = false;
            }
        } else
        {
            // The lower lamp uses the second pair of flares, redFlare2 and greenFlare2.
            if (index == 0)
            {  
                redFlare2.active = true;
                greenFlare2.active = false;              
                redFlare2.transform.position = downObj.transform.position;                
            } else if (index == 1)
            {
                redFlare2.active = false;
                greenFlare2.active = true;                
                greenFlare2.transform.position = downObj.transform.position;                
            } else
            {
                redFlare2.active = false;
                greenFlare2.active = false;
            }
        }
    }
}
