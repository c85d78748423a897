/*
 * Routes touch, drag and tap events from the garage screen's buttons to GarageDisplayUI, keyed by
 * each button's integer sign. findTransform attaches a ClickButton (or a ListButtonAcross for the
 * motor backdrop) to each assigned GameObject, gives it a sign and wires its animation and
 * delegates through the base class helpers. Every handler does nothing while
 * garageDisplayUi.commonClickUI.isPurchase is true. The state field, set to 1 by GarageDisplayUI
 * when the upgrade panel opens and to 0 when the plain garage view is rebuilt, decides whether
 * exit, upgrade and ok act on the upgrade panel or on the garage itself.
 */
using UnityEngine;

public class GarageClickUI : BaseUILogic {
	public GarageDisplayUI garageDisplayUi;
	public GameObject nextPic;
	public GameObject beforePic;
	public GameObject upgragePic;
	/// <summary>
	/// Two entries per upgradable level, matched to levelUpButton by index: entry 2i raises level
	/// i, entry 2i+1 lowers it.
	/// </summary>
	public GameObject[] leveUpPic = new GameObject[(AdjustData.MOTOR_ALL_NUMBER - 1) * 2];
	public GameObject exitPic;
	public GameObject ok_nextPic;
	public GameObject buyMotorPic;
	public GameObject motorBackgroundPic;
	
	private ClickButton buyMotorButton;
	private ClickButton beforeButton;
	private ClickButton nextButton;
	private ClickButton upgradeButton;
	private ClickButton[] levelUpButton = new ClickButton[(AdjustData.MOTOR_ALL_NUMBER - 1) * 2];
	private ClickButton exitButton;
	private ClickButton ok_nextButton;
	private ListButtonAcross motorBackground;
	public int state = 0;										//0-无升级记录 1-有升级计入中
	
	// buttonSign
	// 80退出 81下一个 82上一个 83是否升级 84升级OK/进入游戏 85购买  86动车
	// 89起 每项两个: 偶数升级 奇数降级
	
	public void commonBigButtonSet(BaseButton baseButton) {
		// 动画
		commonPauseButtonAnimationSet(baseButton);
		// 委托
		commonClickButtonDelegateSet(baseButton);
	}
	
	/// <summary>
	/// Only buttons accepted by checkIsListButton rotate the motor; the drag delta is scaled by 400
	/// and passed to rotateMotor, which eases the current angle toward it.
	/// </summary>
	public override void commonDragButton (BaseButton obj) {
		if (garageDisplayUi.commonClickUI.isPurchase == false) {
			if (this.checkIsListButton(obj)) {
				garageDisplayUi.rotateMotor(obj.diff * 400.0f);		
			}
		}
	}
	
	
	/// <summary>
	/// Releasing the backdrop calls stopRotateMotor, which starts the one-second coast-down handled
	/// in GarageDisplayUI.Update.
	/// </summary>
	public override void commonLeaveButton (BaseButton obj) {
		if (garageDisplayUi.commonClickUI.isPurchase == false) {
			obj.animation.Play(obj.unPressAnimationStr);
			if (this.checkIsListButton(obj)) {
				garageDisplayUi.stopRotateMotor();		
			}		
		}
	}
	
	
	public void commonSmallButtonSet(BaseButton baseButton) {
		// 动画
		commonCubeButtonAnimationSet(baseButton);
		// 委托
		commonClickButtonDelegateSet(baseButton);
	}
	
	public override void commonTapButton(BaseButton obj) {
		if (garageDisplayUi.commonClickUI.isPurchase == false) {
			// level up button check
			if (obj.sign >= 89) {
				// The level is extraIndex / 2 and the parity picks the action; for example, sign
				// 91 gives extraIndex 2, even, so it raises level 1, while sign 92 gives 3, odd,
				// so it lowers level 1.
				int extraIndex = obj.sign - 89;
				if (extraIndex % 2 == 1) {
					// Lowering is refused at zero pending steps, so the pending count for a level
					// is never driven below zero from here.
					if (garageDisplayUi.levelProgessExtra [extraIndex / 2] != 0) {
						garageDisplayUi.glusThisLevel(extraIndex / 2);	
					}
				} else {
					if (garageDisplayUi.garageMotorLevelUp.isThisLevelCanLevelUp(extraIndex / 2, 
					                                                             garageDisplayUi.levelProgessExtra[extraIndex / 2])) {
						garageDisplayUi.addLevelUpThisLevel(extraIndex / 2);
					}
				}
				// Level signs return here so they never reach the switch below.
				return;
			}
			switch (obj.sign) {
				case 80:
					// In upgrade mode exit only closes the panel; otherwise index 0 returns to the
					// main menu and any other index goes to the loading screen with argument 0.
					if (this.state != 0) {
						garageDisplayUi.unDisplayUpgrade ();
					} else {
						if (garageDisplayUi.index != 0) {
							garageDisplayUi.unDisplayGarage();
							garageDisplayUi.loadingUi.displyLoading(0);
						} else {
							garageDisplayUi.unDisplayGarage();				
							garageDisplayUi.mainUI.displayMain();
						}
					}
					break;
				case 81:
					// Paging stops at the first and last motor instead of wrapping.
					if (garageDisplayUi.displayMotorIndex < AdjustData.MOTOR_ALL_NUMBER - 1) {
						garageDisplayUi.displayMotorIndex++;
						garageDisplayUi.displayThisMotor();
						garageDisplayUi.mainUI.myAudio.motorBoomChoice(garageDisplayUi.displayMotorIndex);
					}
					break;
				case 82:
					if (garageDisplayUi.displayMotorIndex > 0) {
						garageDisplayUi.displayMotorIndex--;
						garageDisplayUi.displayThisMotor();
						garageDisplayUi.mainUI.myAudio.motorBoomChoice(garageDisplayUi.displayMotorIndex);
					}					
					break;
				case 83:
					if (this.state != 0) {
						garageDisplayUi.unDisplayUpgrade ();
					} else {
						// The upgrade panel opens only for motors already bought.
						if (FileData.isMotorBuy(garageDisplayUi.displayMotorIndex)) {
							garageDisplayUi.displayUpgrage();
						}
					}
					break;
				case 84:
					if (this.state != 0) {
						// Coins are charged only when something is pending and the motor is not
						// fully upgraded; otherwise the button just closes the panel.
						if ((garageDisplayUi.levelUpAllCost > 0) && (garageDisplayUi.garageMotorLevelUp.isThisMotorAllLevel () == false)) {							
							garageDisplayUi.accountCost();
							garageDisplayUi.mainUI.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_UPGRADE);
						} else {
							garageDisplayUi.unDisplayUpgrade ();
						}
					} else {
						if (FileData.isMotorBuy(garageDisplayUi.displayMotorIndex)) {
							// Before loading with argument 1, the restart, teach and full-screen
							// flags in GameData are reset; with an unbought motor the button does
							// nothing.
							if (garageDisplayUi.index != 0) {
								GameData.isRestartScene = 0;
								garageDisplayUi.unDisplayGarage();
								GameData.isTeach = false;
								GameData.isAllScreen = false;
								garageDisplayUi.loadingUi.displyLoading(1);
								Platform.useGravityFlurrySend("modeIsGravity : " + GameData.isGravity);
							} else {
								garageDisplayUi.unDisplayGarage();				
								garageDisplayUi.mainUI.displayMain();
							}
						}
					}
					break;
				case 85:
					garageDisplayUi.buyMotor();
					break;
			}
		}
	}
	
	public override bool commonTouchButton(BaseButton obj) {
		// Returns true in both paths, but during a purchase no animation or sound is played.
		if (garageDisplayUi.commonClickUI.isPurchase == true) {
			return true;
		}
		if (!obj.animation.IsPlaying(obj.pressAnimationStr)) {
			obj.animation.Play(obj.pressAnimationStr);
		}
		
		garageDisplayUi.mainUI.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
		return true;
	}
	
	public override void findTransform () {
		// 下一个
		nextButton = nextPic.gameObject.AddComponent<ClickButton>();
		// The extra touch area is sized in screen-scaled units so it keeps its proportion on any
		// resolution.
		nextButton.addExtarRect(new Rect(0.0f, -20.0f * GlobalDefine.screenScale.y, 
		                                 40.0f * GlobalDefine.screenScale.x, 1.2f * 50.0f * GlobalDefine.screenScale.y));
		nextButton.sign = 81;
		commonSmallButtonSet(nextButton); 
		
		// 上一个
		beforeButton = beforePic.gameObject.AddComponent<ClickButton>();
		beforeButton.addExtarRect(new Rect(-25.0f * GlobalDefine.screenScale.x, -20.0f * GlobalDefine.screenScale.y, 
		                                   45.0f * GlobalDefine.screenScale.x, 1.2f * 50.0f * GlobalDefine.screenScale.y));
		beforeButton.sign = 82;
		commonSmallButtonSet(beforeButton); 
		
		// 退出
		exitButton = exitPic.gameObject.AddComponent<ClickButton>();
		exitButton.addExtarRect(new Rect(0.0f, -20.0f * GlobalDefine.screenScale.y, 
		                                   60.0f * GlobalDefine.screenScale.x, 20.0f * GlobalDefine.screenScale.y));
		exitButton.sign = 80;
		commonSmallButtonSet(exitButton);
		
		// 升级
		upgradeButton = upgragePic.gameObject.AddComponent<ClickButton>();
		upgradeButton.sign = 83;
		commonBigButtonSet(upgradeButton);

		// 升级完成
		ok_nextButton = ok_nextPic.gameObject.AddComponent<ClickButton>();
		ok_nextButton.sign = 84;
		commonBigButtonSet(ok_nextButton);
		
		// 购买
		buyMotorButton = buyMotorPic.gameObject.AddComponent<ClickButton>();
		buyMotorButton.sign = 85;
		commonBigButtonSet(buyMotorButton);
		
		// 动车
		motorBackground = motorBackgroundPic.gameObject.AddComponent<ListButtonAcross>();
		motorBackground.sign = 86;
		commonBigButtonSet(motorBackground);
		
		// upgrade button
		for (int i = 0; i < (AdjustData.MOTOR_ALL_NUMBER - 1) * 2; i++) {
			levelUpButton[i] = leveUpPic[i].gameObject.AddComponent<ClickButton>();
			if (i % 2 == 0) {
				levelUpButton[i].addExtarRect(new Rect(-35.0f * GlobalDefine.screenScale.x, 0.0f, 50.0f * GlobalDefine.screenScale.x, 0.0f));
			} else {
				levelUpButton[i].addExtarRect(new Rect(-35.0f * GlobalDefine.screenScale.x, 0.0f, 50.0f * GlobalDefine.screenScale.x, 0.0f));
			}
			// Signs 89 + i match the decoding at the top of commonTapButton.
			levelUpButton[i].sign = 89 + i;
			commonSmallButtonSet(levelUpButton[i]);
		}
	}
	
	// Use this for initialization
	void Start () {
		this.init ();	
	}
	
	// Update is called once per frame
	void Update () {
		// isDisplay becomes true 0.2 s after displayGarage, so Escape is ignored while the garage
		// is appearing; it then follows the exit button's rules.
		if ((this.garageDisplayUi.isDisplay == true) && (Input.GetKeyDown(KeyCode.Escape))) {	
			if (this.garageDisplayUi.commonClickUI.isPurchase == false) {
				if (state == 0) {
					if (garageDisplayUi.index == 0) {
						garageDisplayUi.unDisplayGarage();
						garageDisplayUi.mainUI.displayMain();
					} else {
						garageDisplayUi.unDisplayGarage();
						garageDisplayUi.loadingUi.displyLoading(0);
					}
				} else {
					garageDisplayUi.unDisplayUpgrade();
				}
			}
		}			
	}
}
