/*
 * On Awake, scales the GUITexture inset by GlobalDefine.screenScale and centres it, so 100 by 50
 * at scale 1 becomes x -50, y -25.
 */
using UnityEngine;

public class GUI_Scale_Middle : MonoBehaviour {

    // Use this for initialization
    void Awake()
    {
        GlobalDefine.init();
        this.guiTexture.pixelInset = new Rect(-this.guiTexture.pixelInset.width * GlobalDefine.screenScale.x / 2, -this.guiTexture.pixelInset.height * GlobalDefine.screenScale.y / 2, this.guiTexture.pixelInset.width * GlobalDefine.screenScale.x, this.guiTexture.pixelInset.height * GlobalDefine.screenScale.y);
    }
}
