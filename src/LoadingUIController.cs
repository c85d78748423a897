/*
 * Shows the loading screen and, according to the index given to displyLoading, calls invokeLoad
 * after a one-second delay, calls it at once, or turns on the loading and background objects.
 * invokeLoad either switches between scenes 0 and 1 or, when GameData.isRestartScene is nonzero,
 * resets the running game through Controler without loading a scene. MyAudio finds the Audio
 * component lazily.
 */
using UnityEngine;

public class LoadingUIController : FadeInOrOut {
	public CT_Mission ct_mission;
	public GameObject loading;
	public GameObject background;

	private Audio _myAudio;
	public Audio MyAudio { 
		// Looks up the object tagged "Audio" on first use and caches its component; if none exists
		// the field stays null and the next read searches again.
		get {
			if(_myAudio == null){
				GameObject temp = GameObject.FindWithTag("Audio");
				if(temp != null){
					_myAudio = temp.GetComponent<Audio>();
				}
			}
			return _myAudio; 
		}
	}

	void Awake () {
		ct_mission.init();
	}

	public void checkMission(){
	}

	public void LoadingBtnOnClick(GameObject obj){

	}

	public void displayMissionUI(){
	}

	public void displayTipsUI(){
	}
	
	public void displyLoading(int index){
		this.gameObject.SetActive(true);
		ct_mission.init();
		//0,马上过度到这个界面，前
		if(index == 0){
			Invoke("setDisplayTrue", 1.0f);
		}
		//1;进二场景
		else if(index == 1){
			Invoke("invokeLoad",1.0f);
		}
		//2;从部分UI界面进二场景
		else if(index == 2){
			invokeLoad();
		}
		//3;整个界面的过度
		else if(index == 3){
			loading.SetActive(true);
			background.SetActive(true);
			Invoke("invokeLoad", 1.0f);
		}
		//4;从menu进入场景
		else if( index == 4){
			
			Invoke("invokeLoad", 1.0f);
		}
		//5;到结算界面
		else{
			loading.SetActive(true);
			background.SetActive(true);
			ct_mission.init();
			displayMissionUI();
		}
	}
	
	public void setCommonUI(){
		GameObject temp = null;
		if(CommonClickUI.instance != null){
			temp = CommonClickUI.instance.gameObject;
			CommonClickUI.instance.display();
		}
		else{
			temp = MonoBehaviour.Instantiate(Resources.Load("GUI/Common/Common")) as GameObject;
		}
		temp.transform.parent = this.transform;
		temp.transform.localPosition = new Vector3(160, 0,0);
		temp.transform.localScale = Vector3.one;
	}

	public void invokeLoad(){
		if(GameData.isRestartScene == 0){
			// Flips scenes: from scene 1 it loads scene 0, from any other scene it loads scene 1.
			if(Application.loadedLevel == 1){
				Application.LoadLevel(0);
			}
			else{
				Application.LoadLevel(1);
			}
		}
		else{
			// Stays in the scene: shows the game UI again, resets then reinitialises ct_game, then
			// frees unused assets and forces a collection.
			Controler.instance.gameUIController.diplayUI();
            Controler.instance.ct_game.reset();
			Controler.instance.ct_game.init();
			Resources.UnloadUnusedAssets();
			System.GC.Collect();
		}
	}

	public void resultDisplayMissionUI(){
	}

	//展示任务完成
	public void resultMissionDisplay(){
		ct_mission.init();
        loading.SetActive(true);
        background.SetActive(true);
        resultDisplayMissionUI();
		MyAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_UPGRADE);
	}
	
	public void setDisplayTrue(){
	}
	
	public void unDisplayLoading(){
		this.gameObject.SetActive(false);
 	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
