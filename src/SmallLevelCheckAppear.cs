/*
 * While the level list is in use, hides a level tile's contents when its GUITexture lies
 * horizontally off screen and shows them again when it returns. The screen rect is read once, on
 * the first frame the list is in use.
 */
using UnityEngine;

public class SmallLevelCheckAppear:MonoBehaviour
{
    public SmallLevelUnit unit;
    public Rect rect;

    public bool isGetRect = false;
    void Update()
    {
        if (GameData.isListUse)
        {
            if (!isGetRect)
            {
                isGetRect = true;
                rect = guiTexture.GetScreenRect();

            }

            // x is in viewport units, so half the pixel width is divided by Screen.width: width
            // 200 on a 1000-wide screen gives 0.1, so the tile hides when x > 1.1 or x < -0.1.
            if (gameObject.transform.position.x - rect.width / 2f / Screen.width > 1 || gameObject.transform.position.x + rect.width / 2f / Screen.width < 0)
            {
                if (unit.allObj.activeSelf)
                {
                    unit.allObj.SetActive(false);
                }
            }
            else
            {
                if (!unit.allObj.activeSelf)
                {
                    unit.allObj.SetActive(true);
                }
            }
        }
    }
}
