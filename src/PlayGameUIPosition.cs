/*
 * Moves the driving controls on screens narrower than 800 pixels, then has each control's
 * BaseButton reset its rect. Positions are viewport fractions, so pixel sizes are divided by
 * Screen.width. The gaps between the pitch buttons and between accelerator and brake scale with
 * width, and they get larger factors on screens under 480 pixels.
 */
using UnityEngine;

public class PlayGameUIPosition : MonoBehaviour
{
    public GameObject pitchUp;
    public GameObject pitchDown;
    public GameObject acc;
    public GameObject brake;
    public GameObject raise;

    public void resetRect(GameObject obj)
    {
        BaseButton bb = obj.GetComponent<BaseButton>();
        if (bb != null)
        {
            bb.resetRect();
        }
    }
    public float pitchDistance= 95;
    public float accDistance= 112;
    void Start()
    {
        if (Screen.width < 800)
        {
            if (Screen.width >= 480)
            {
                // This keeps the accelerator's right edge inside 0.98. At width 600 with a
                // 120-pixel inset the width fraction is 0.2, so an x of 0.85 moves to 0.78. The
                // clamp runs before the brake is placed, so the brake follows the clamped
                // accelerator.
                if ((acc.transform.position.x + acc.guiTexture.pixelInset.width / Screen.width) > 0.98f)
                {
                    acc.transform.position = new Vector3(0.98f - acc.guiTexture.pixelInset.width / Screen.width, acc.transform.position.y, acc.transform.position.z);
                }
                // At width 600 the pitch gap becomes 600/800*95*1.25 ≈ 89 pixels, about 0.148 of
                // the screen, and the accelerator gap becomes 600/800*112*1.1 = 92.4 pixels.
                pitchDistance = Screen.width / 800.0f * pitchDistance * 1.25f;
                pitchDown.transform.position = pitchUp.transform.position + new Vector3(pitchDistance / Screen.width, 0, 0);
                accDistance = Screen.width / 800.0f * accDistance * 1.1f;
                brake.transform.position = acc.transform.position - new Vector3(accDistance / Screen.width, 0, 0);
                raise.transform.position = new Vector3(pitchDistance *0.35f / Screen.width, raise.transform.position.y, 0);
            }
            else
            {
                if ((acc.transform.position.x + acc.guiTexture.pixelInset.width / Screen.width) > 0.96f)
                {
                    acc.transform.position = new Vector3(0.96f - acc.guiTexture.pixelInset.width / Screen.width, acc.transform.position.y, acc.transform.position.z);
                }
                pitchDistance = Screen.width / 800.0f * pitchDistance * 1.6f;
                pitchDown.transform.position = pitchUp.transform.position + new Vector3(pitchDistance / Screen.width, 0, 0);
                accDistance = Screen.width / 800.0f * accDistance * 1.5f;
                brake.transform.position = acc.transform.position - new Vector3(accDistance / Screen.width, 0, 0);
                raise.transform.position = new Vector3(pitchDistance*0.3f / Screen.width, raise.transform.position.y + 0.06f, 0);
            }
        }
        // These run after every move so each rect is taken from the final positions.
        resetRect(pitchUp);
        resetRect(pitchDown);
        resetRect(raise);
        resetRect(acc);
        resetRect(brake);
    }
}
