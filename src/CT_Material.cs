/*
 * Tints shared sky and ground materials per level. setMaterial resets ambient light to a mid grey,
 * then picks colors by the big map index and the result of Func.getMapIndex. Each channel is
 * written as a 0–255 value divided by 255.
 */
using UnityEngine;

public class CT_Material : MonoBehaviour
{
	public Material snowSkyBox;
	
	public Material shamoSkyBox;
	
	public Material shamolu;
	
	public Material shamolu1;
	
	public Material shamoShitou;
	
	public Material chengshiShuimian;
	
	public Material chengshiSkyBox;
	
	public void setAmbientLight ()
	{
		RenderSettings.ambientLight = new Color (135.0f / 255.0f, 135.0f / 255.0f, 135.0f / 255.0f, 1.0f);
	}
	
	public void setMaterial (int big, int small)
	{
		setAmbientLight ();
		
		// Big index 3 uses the snow skybox, which is dark only when Func.getMapIndex returns 10.
		if (big == 3) {
			if (Func.getMapIndex (big, small) == 10) {
				snowSkyBox.color = new Color (19.0f / 255.0f, 22.0f / 255.0f, 27.0f / 255.0f, 1.0f);
			} else {
				snowSkyBox.color = new Color (150.0f / 255.0f, 150.0f / 255.0f, 150.0f / 255.0f, 1.0f);
			}
		} else if (big == 2) {
			// Big index 2 tints the desert road, rock and skybox: 7 gets the warm palette, and
			// anything else gets a greyer one.
			if (Func.getMapIndex (big, small) == 7) {
				shamolu.color = new Color (255.0f / 255.0f, 236.0f / 255.0f, 215.0f / 255.0f, 1.0f);
				
				shamolu1.color = new Color (255.0f / 255.0f, 236.0f / 255.0f, 215.0f / 255.0f, 1.0f);
				
				shamoShitou.color = new Color (253.0f / 255.0f, 253.0f / 255.0f, 253.0f / 255.0f, 1.0f);
				
				shamoSkyBox.color = new Color (128.0f / 255.0f, 95.0f / 255.0f, 69.0f / 255.0f, 1.0f);
			} else {
				shamolu.color = new Color (190.0f / 255.0f, 180.0f / 255.0f, 170.0f / 255.0f, 1.0f);
				
				shamolu1.color = new Color (190.0f / 255.0f, 180.0f / 255.0f, 170.0f / 255.0f, 1.0f);
				
				shamoShitou.color = new Color (185.0f / 255.0f, 185.0f / 255.0f, 185.0f / 255.0f, 1.0f);
				
				shamoSkyBox.color = new Color (135.0f / 255.0f, 132.0f / 255.0f, 130.0f / 255.0f, 1.0f);
			}
		} else if (big == 0) {
			// Big index 0 sets only the city skybox: 0 gives amber, 1 gives grey, and any other
			// value gives near black.
			if (Func.getMapIndex (big, small) == 0) {
				chengshiSkyBox.color = new Color (173.0f / 255.0f, 126.0f / 255.0f, 75.0f / 255.0f, 1.0f);
			} else if (Func.getMapIndex (big, small) == 1) {
				chengshiSkyBox.color = new Color (135.0f / 255.0f, 135.0f / 255.0f, 135.0f / 255.0f, 1.0f);
			} else {
				chengshiSkyBox.color = new Color (5.0f / 255.0f, 9.0f / 255.0f, 17.0f / 255.0f, 1.0f);
			}
		} else {
			// Any other big index, such as 1, falls back to the grey snow skybox.
			snowSkyBox.color = new Color (150.0f / 255.0f, 150.0f / 255.0f, 150.0f / 255.0f, 1.0f);
		}
	}
}
