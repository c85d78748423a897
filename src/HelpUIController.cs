/*
 * Shows a help overlay that pauses the game by setting Time.timeScale to 0 and resumes it on
 * close. startHelp shows either the gravity hint or the two pitch hints, then places markers at
 * the last uncollected coin and at checkpoint 1, using positions from controler.gameUIController.
 * Pressing the stop button closes it, and so does Escape after 0.1 s of real time.
 */
using UnityEngine;

public class HelpUIController : MonoBehaviour {

    public Controler controler;

    public UIEventListener StopListen;
    public GameObject gravityObj;
    public GameObject pitchDownObj;
    public GameObject pitchUpObj;
    public Transform raiseTran;
    public GameObject coinObj;
    public GameObject checkPointObj;

    /// <summary>
    /// Guards the pause and the marker setup so they run once per opening, and the resume runs only
    /// if the game was paused.
    /// </summary>
    private bool isTeach = false;

    private float startInvokeTime;


    void Awake() {
        StopListen.onPress += StopPressed;
    }


    public void StopPressed(GameObject obj,bool isPress) {
        if (isPress) {
            endHelp();
        }
    }

    public void endHelp() {
        gameObject.SetActive(false);
        if (isTeach) {
            invokeFlag = false;
            isTeach = false;
            Time.timeScale = 1.0f;
            controler.gameUIController.isTeach = false;
        }
    }


    public void startHelp() {
        gameObject.SetActive(true);
        if (!isTeach) {
            isTeach = true;
            Time.timeScale = 0.0f;
            gravityObj.SetActive(GameData.isGravity);
            pitchUpObj.SetActive(!GameData.isGravity);
            pitchDownObj.SetActive(!GameData.isGravity);
            if (GameData.isGravity) {
                raiseTran.localPosition = new Vector3(0, -80, 0);
            } else {
                raiseTran.localPosition = new Vector3(0, 0, 0);
            }
            bool haveCoin = false;
            // Scans from the end, so the marker goes to the highest-index coin not yet picked up;
            // when every coin is collected the marker is hidden.
            for (int i = GamingStorageData.pickUpCoin.Count - 1; i > -1; i--) {
                if (!GamingStorageData.pickUpCoin[i]) {
                    coinObj.transform.localPosition = new Vector3(controler.gameUIController.coin[i].transform.localPosition.x - 94, 210, 0);
                    haveCoin = true;
                    break;
                }
            }
            if (!haveCoin) {
                coinObj.SetActive(false);
            }
            checkPointObj.transform.localPosition = new Vector3(controler.gameUIController.checkPoint[1].transform.localPosition.x - 91, 210, 0);
        }
    }

    private bool invokeFlag = false;


    void Update() {
        if (isTeach) {
            if (Input.GetKeyDown(KeyCode.Escape)) {
                invokeFlag = true;
                startInvokeTime = Time.realtimeSinceStartup;
            }
            // realtimeSinceStartup keeps advancing while timeScale is 0, so this 0.1 s delay still
            // elapses during the pause.
            if (Time.realtimeSinceStartup - startInvokeTime > 0.1f && invokeFlag) {
                endHelp();
                invokeFlag = false;
            }
        }
    }
}
