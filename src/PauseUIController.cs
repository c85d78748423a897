using UnityEngine;

public class PauseUIController : FadeInOrOut {

public Controler controler;
// The skip question of the tutorial, apart from the pause panel.
public GameObject skipObj;

public void PauseUIBtnOnClick(GameObject obj)
{
        // Buttons are matched by GameObject name, so renaming one in the scene drops its action
        // and only the click sound plays.
        switch(obj.name)
    {
        case "Retry":
			controler.ct_pause.resumeState();
			GamingStorageData.reset();
            controler.pauseDisplayUI.unDisplayUI(false);
			GameData.isRestartScene=1;
			controler.loadingUI.displyLoading(2);
            controler.myAudio.stopAllSound();
        break;

        case "Resume":
			controler.ct_pause.resume();
        break;

        case "Menu":
			GameData.isToLevel=true;
          	GameData.isToGarage=false;
           	GameData.isToLimit=false;
			controler.ct_pause.resumeState();
			unDisplayUI(false);
			GamingStorageData.reset();
			GameData.isRestartScene=0;
			controler.loadingUI.displyLoading(3);
            controler.myAudio.stopAllSound();
        break;

        case "Setting":
			controler.ct_pause.isInSetting=true;
            unDisplayUI(true);
            loadSetting();
            controler.settingClickUI.displayUI(1);
        break;

        case "SkipNo":
            skipObj.SetActive(false);
            controler.ct_pause.skipResume();
        break;

        case "SkipYes":
            skipObj.SetActive(false);
            GamingStorageData.reset();
			GameData.isRestartScene=0;
            controler.ct_pause.resumeState();
            controler.loadingUI.displyLoading(3);
            controler.myAudio.stopAllSound();
        break;
    }
    // Plays for every press, including names no case handles.
    controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
}

/* when pause,display the ui.
 */
public void displayUI(bool isFromSetting)
{
        gameObject.SetActive(true);
        // Back from the settings, Escape resumes again.
        controler.ct_pause.isInSetting = false;
}

/* when game play again from pause, unDisplay the ui.
 */
public void unDisplayUI(bool isToSetting)
{
    if (!isToSetting)
    {
        FadeOut();
        // Invoke finds Hide by its name string, so renaming that method leaves the menu active
        // after the fade.
        Invoke("Hide", GetFadeTime());
    }else{
        // Opening settings skips the fade and deactivates at once.
        Hide();
    }
}

public void Hide()
{
    gameObject.SetActive(false);
}

public void loadSetting()
{
    // In the race the settings panel is set up here, the first time it is opened.
    if (controler.settingClickUI.backButton == null)
    {
        controler.settingClickUI.init();
    }
}

}
