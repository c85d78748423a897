/*
 * Runs one level's lifecycle. Start calls init, which takes gameStart on a first play or
 * gameRestart on a retry. Both seed GamingStorageData and then run commonInit, which sets up the
 * rider, motor, scene, checkpoint spawn, missions, UI and camera in that order. On a first play, a
 * delayed startReady begins the CT_GetReady countdown, and Update calls playerStart once it
 * reports ready.
 */
using UnityEngine;

public class CT_Game : MonoBehaviour
{
	public Controler controler;
	public BuildScenes scene;
	
	/// <summary>
	/// Update sets this once the countdown is consumed, so playerStart runs at most once per
	/// countdown. On a retry, commonInit sets it directly, so no countdown start happens there.
	/// </summary>
	public bool isGetReady;
	
	public bool isStart;

	private void commonInit ()
	{
		FileData.init ();
		controler.ct_biker.init ();
		
		controler.ct_motor.init ();
		
		scene.sceneBuildInit ();
		
		// checkPointIndex is 1-based: 0 means start from the beginning, and values past the list
		// are ignored. An index of 2 reads the second checkpoint's position.
		if (GameData.checkPointIndex != 0 && GameData.checkPointIndex <= controler.ct_checkPoint.checkPointList.Count) {
			Transform[] tmp = (Transform[])controler.ct_checkPoint.checkPointList.ToArray (typeof(Transform));
			
			GamingStorageData.checkPointStartPosition = tmp [GameData.checkPointIndex - 1].position;
		}
		
		controler.ct_motor.motorBiker.create ();
		

		controler.ct_mission.init ();

		controler.gameUIController.initUIOnce ();
		controler.gameUIController.initUI ();
		
		controler.ct_lightMapping.lightMappingStart ();
		
		controler.followMotor.lerpStart ();
		
		if (GamingStorageData.isStartPlay) {
			// The string must match startReady exactly, because Invoke looks the method up by
			// name.
			Invoke ("startReady", 0.5f);			
		}
		
		else {
			isGetReady = true;
		}
	}
	
	public void gameEnd ()
	{
		if (!GameData.isFail) {
			GameData.isOver = true;
			
			GamingStorageData.countMessage ();
			
			controler.ct_motor.myMotor.brakeCoefficient = 0.25f;
			
			controler.ct_biker.myBiker.stop ();
			
			controler.ct_bikerAnimation.gravityOver ();
			
			controler.ct_motor.stop ();
			
			controler.ct_end.loadLanuch ();
			
			controler.myAudio.over ();
			
			scene.result ();
			
			scene.hideSth ();
			
			// Passes one more than reachCheckPoint does, since that method uses the max index plus
			// 1.
			controler.gameUIController.reachCheckPoint (GamingStorageData.checkPointMaxIndex + 2, false);
			
			controler.gameUIController.over ();
						
			controler.myAudio.playSound (Audio.STATE_AUDIO_NAME.UI_CHEER_UP);
			
			controler.ct_result.resultSetUnDisplayUI ();
			
			controler.followMotor.resultAnimation ();
			
			// The result UI appears 2.5 seconds later, and the string must match the method's
			// spelling.
			Invoke ("resutUIDisplay", 2.5f);
		}
	}
	
	public void gameRestart ()
	{
		// Backdates by the time recorded at the last checkpoint: reaching it at 40 s and
		// restarting at Time.time 100 passes 60.
		GamingStorageData.init (Time.time - GamingStorageData.checkPointReachTime);
		
		controler.gameUIController.extraAddTime ();
		
		commonInit ();
	}

	public void gameStart ()
	{
		GamingStorageData.init (Time.time);
		
		commonInit ();
	}
	
	public void init ()
	{
		// The level number in this event is 1-based, unlike the 0-based map index that CT_Mission
		// uses.
		Platform.startGameFlurrySend ("start level:" + (GameData.bigMapIndex * AdjustData.SMALL_MAP_COUNT + 1 + GameData.smallMapIndex) + " use car : " + GameData.motorIndex + "  modeIsGravity : " + GameData.isGravity);
		
		controler.myAudio.stopAllSound ();
		
		controler.loadingUI.unDisplayLoading ();
		
		isStart = false;
		
		isGetReady = false;
		
		if (GamingStorageData.isStartPlay) {
			gameStart ();
		}
		
		else {
			gameRestart ();
			
			controler.ct_getReady.endReady ();	
		}
		
		Resources.UnloadUnusedAssets ();
		
		System.GC.Collect ();
	}

	public void playerStart ()
	{
		isStart = true;
		
		if (GamingStorageData.isStartPlay) {
			GamingStorageData.startTime = Time.time;
		} else {
			// On a retry the clock resumes from the checkpoint time plus a penalty. A checkpoint
			// reached at 40, with retryExtraTime 5 and now at 100, gives startTime 55 and
			// checkPointReachTime 45.
			GamingStorageData.startTime = Time.time - GamingStorageData.checkPointReachTime - AdjustData.retryExtraTime;
			
			GamingStorageData.checkPointReachTime = Time.time - GamingStorageData.startTime;
		}
		
		controler.followMotor.start ();
	}
	
	public void reachCheckPoint (Transform tran)
	{
		if (!GameData.isFail) {
			int tmp = controler.ct_checkPoint.compareCheckPoint (tran);
			
			// Only a checkpoint further than any reached so far is recorded, so revisiting an
			// earlier or the same one changes nothing.
			if (tmp > GamingStorageData.checkPointMaxIndex) {
				GamingStorageData.checkPointRefresh (tmp, tran.position);
				
				controler.gameUIController.reachCheckPoint (GamingStorageData.checkPointMaxIndex + 1, true);
			}
		}
	}

	public void reset ()
	{
		isStart = false;
		
		isGetReady = false;
		
		controler.myAudio.reset ();

		// teachUI may be absent, so it is null-checked, unlike the other parts.
		if (controler.teachUI != null)
			controler.teachUI.reset ();
		
		controler.ct_bikerAnimation.reset ();
		
		controler.ct_checkPoint.reset ();
		
		controler.ct_coin.reset ();
		
		controler.ct_particle.reset ();
		
		controler.followMotor.flameShake.reset ();
		
		controler.ct_motor.reset ();
		
		controler.ct_biker.reset ();
		
		controler.ct_start.reset ();
		
		controler.ct_motorCheck.reset ();
		
		controler.ct_end.reset ();
		
		controler.ct_result.reset ();
		
		controler.ct_getReady.reset ();
		
		controler.ct_acceleration.reset();
		
		scene.reset ();
		
		controler.gameUIController.reset ();
		
		controler.resultUI.reset ();
		
		controler.dieClickUI.reset ();
		
		controler.dieClickUI.unDisplayUI ();
		
		controler.followMotor.reset ();
		
		controler.ct_motor.motorBiker.reset ();
	}
	
	public void resutUIDisplay ()
	{
		controler.ct_result.result ();
		
		controler.ct_end.stopMotorTrigger.trigger ();
	}
	
	void Start ()
	{
		init ();

		GameData.isAllScreen = true;

		Platform.soundFlurrySend ("music : " + FileData.music + "  sound : " + FileData.sounds + ".  Screen : " + Screen.width + "  " + Screen.height);
	}
	
	public void startReady ()
	{
		controler.ct_getReady.startReady ();
	}

	void Update ()
	{
		// Polls CT_GetReady every frame. The UI is then refreshed each frame while playing and not
		// over or failed.
		if (!isGetReady && controler.ct_getReady.isReady) {
			playerStart ();
			
			isGetReady = true;
		}

		if (!GameData.isOver && !GameData.isFail && isStart)
			controler.gameUIController.initUI ();
	}
}
