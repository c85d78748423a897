/*
 * Global debug switches kept as static fields so any script can read them. Awake resets them all,
 * and in Update F10 toggles automatic driving while the game runs.
 */
using UnityEngine;

public class DebugGame : MonoBehaviour {
	
	public static bool isNotTorqueUse;    //不使用引力加速
	public static bool isToResult;   //直接结算结果
	public static bool isDeleteAllData;   //直接读取初始档案
	
	public static bool isDebugLogStart;   //开启debug面板显示游戏运行日志
	public static bool isAutioDrive;   //开启自动驾驶
	public static bool isUseTestScene;   //将闯关测试场景加载到游戏中
	public static bool isParticleSystemHave;  //是否显示光效
	
	public static bool isUIDisplay;  // 是否只显示游戏场景，摄像机始终在对战位置,并且不会有碰撞问题
	
	void Awake() {

		isToResult = false;
		isNotTorqueUse = false;
		isDeleteAllData = false;
		
		isDebugLogStart = false;
		isAutioDrive = false;
		isUseTestScene = false;
		isParticleSystemHave = false;	
		// The second assignment wins, so particle effects end up enabled.
		isParticleSystemHave = true;
		
		isUIDisplay = true;
	}
	
	void Update() {
		//debug 自动驾驶
		if (Input.GetKeyDown(KeyCode.F10)) {
			// Pressing the key again restores the previous state.
			isAutioDrive = !isAutioDrive;
		}
		
	}

}
