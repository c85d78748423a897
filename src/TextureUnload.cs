/*
 * Keeps one persistent instance across scene loads and holds statically cached textures and a map
 * object. loadTexture fills each texture slot from Resources only while that slot is null.
 * unLoadMap drops the map reference before asking Unity to unload assets nothing references any
 * more.
 */
using UnityEngine;

public class TextureUnload : MonoBehaviour
{
    public static TextureUnload textureManager;
    public static Texture daoju1, daoju2, daoju4, daoju5, car1, car2, jizhuangxiang,cheku;
    public static GameObject map;
    void Awake()
    {
        // A second instance destroys its own GameObject, so only the first survives. The survivor
        // is renamed to its type name and kept across scene loads.
        if (textureManager != null)
        {
            Destroy(gameObject);
        }
        else
        {
            textureManager = this;
            gameObject.name = this.GetType().ToString();
            DontDestroyOnLoad(this);
        }
    }
    public static void loadMap()
    {
    }

    public static void loadTexture()
    {
        // Each slot is loaded only if it is still empty, so repeated calls reuse the cached
        // texture.
        if (daoju1 == null)
        {
            daoju1 = Resources.Load("Texture/daoju1") as Texture;
        }
        if (daoju2 == null)
        {
            daoju2 = Resources.Load("Texture/daoju2") as Texture;
        }
        if (daoju4 == null)
        {
            daoju4 = Resources.Load("Texture/daoju4") as Texture;
        }
        if (daoju5 == null)
        {
            daoju5 = Resources.Load("Texture/daoju5") as Texture;
        }
        if (car2 == null)
        {
            car2 = Resources.Load("Texture/car2") as Texture;
        }
        if (car1 == null)
        {
            car1 = Resources.Load("Texture/car1") as Texture;
        }
        if (jizhuangxiang == null)
        {
            jizhuangxiang = Resources.Load("Texture/jizhuangxiang") as Texture;
        }
        if (cheku == null)
        {
            cheku = Resources.Load("Texture/cheku") as Texture;  
        }

    }
    //关卡信息界面中被资源使用
    public static void unLoadMap()
    {
        // The reference is cleared first so that UnloadUnusedAssets can free the map's assets.
        map = null;
        Resources.UnloadUnusedAssets();
    }
}
