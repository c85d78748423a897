/*
 * On Awake, scales the GUITexture inset by GlobalDefine.screenScale, moves its origin to 0,0 and
 * keeps each side at least one pixel.
 */
using UnityEngine;

public class GUI_Scale : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        GlobalDefine.init();
        this.guiTexture.pixelInset = new Rect(0, 0, this.guiTexture.pixelInset.width * GlobalDefine.screenScale.x >= 1 ? this.guiTexture.pixelInset.width * GlobalDefine.screenScale.x : 1, this.guiTexture.pixelInset.height * GlobalDefine.screenScale.y >= 1 ? this.guiTexture.pixelInset.height * GlobalDefine.screenScale.y : 1);
	}
}
