/*
 * Builds the lighting for the game scene (level 1) on a fresh start or when isRestartScene is 3.
 * It picks a light prefab by map indices, keeps the one instance in the static lightObj, and on
 * small screens deletes every light that is not directional.
 */
using System;
using UnityEngine;

public class SceneLight : MonoBehaviour
{
    public static GameObject lightObj;
    public static void init()
    {
        if (Application.loadedLevel == 1)
        {
            if (GameData.isRestartScene == 0 || GameData.isRestartScene == 3)
            {

                // Destroyed immediately so the old and new light setups never coexist.
                if (lightObj != null)
                {
                    GameObject.DestroyImmediate(lightObj);
                }
                // Small map indices up to 14 index castArray directly; any higher index falls back
                // to entry [0, 0].
                if (GameData.smallMapIndex <= 14)
                {
                    lightObj = Func.resourceLoad("Scene/Light/" + MapCastLightMap.castArray[GameData.bigMapIndex,GameData.smallMapIndex]);
                    // lightObj is replaced by the scene instance, so later calls destroy the
                    // instance, not the prefab.
                    lightObj = GameObject.Instantiate(lightObj) as GameObject;
                }
                else
                {
                    lightObj = Func.resourceLoad("Scene/Light/" + MapCastLightMap.castArray[0, 0]);
                    lightObj = GameObject.Instantiate(lightObj) as GameObject;
                }
                if (GameData.isSmallScreen)
                {
                    Transform[] alltransfrom=lightObj.GetComponentsInChildren<Transform>();
                    for (int i = 0; i < alltransfrom.Length; i++)
                    {
                        // The whole child object holding a non-directional light is removed, along
                        // with anything beneath it.
                        if (alltransfrom[i].gameObject.light != null&&alltransfrom[i].gameObject.light.type!=LightType.Directional)
                        {
                            GameObject.Destroy(alltransfrom[i].gameObject);
                        }

                    }
                }
            }
        }
    }
}
