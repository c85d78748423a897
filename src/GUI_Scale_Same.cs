/*
 * On Awake, scales the GUITexture inset by GlobalDefine.screenScale and makes it square on its
 * larger side. Except on objects named Brake, Nitro or Die, it enforces a 55-pixel minimum.
 */
using UnityEngine;

public class GUI_Scale_Same : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        GlobalDefine.init();
        float width = this.guiTexture.pixelInset.width * GlobalDefine.screenScale.x;
        float height = this.guiTexture.pixelInset.height * GlobalDefine.screenScale.y;
        if (width > height)
        {
            height = width;
        }
        else
        {
            width = height;
        }
        if(!gameObject.name.Equals("Brake") && !gameObject.name.Equals("Nitro") && !gameObject.name.Equals("Die") && height < 55)
        {
            width = height = 55f;
        }
        this.guiTexture.pixelInset = new Rect(0, 0, width, height);
	}
}
