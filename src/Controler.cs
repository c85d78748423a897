/*
 * Holds the scene's gameplay sub-controllers and UI panels so that other scripts reach them
 * through one object. For example, Coin reads ct_pause, ct_motor and gameUIController, and
 * CommonClickUI reads dieClickUI. Awake publishes the object as instance, replaced by whichever
 * awakens last, and closes the banner through RiseSdk.
 */
using UnityEngine;

public class Controler : MonoBehaviour
{
	public Curve curve;
	
	public FollowMotor followMotor;
	
	public CT_Game ct_game;
	
	public CT_Biker ct_biker;
	
	public CT_Motor ct_motor;
	
	public CT_MotorCheck ct_motorCheck;
	
	public CT_Start ct_start;
	
	public CT_End ct_end;
	
	public CT_Result ct_result;
	
	public CT_Pause ct_pause;
	
	public CT_CheckPoint ct_checkPoint;
	
	public CT_Coin ct_coin;
	
	public CT_BikerAnimation ct_bikerAnimation;
	
	public CT_LightMapping ct_lightMapping;
	
	public CT_Particle ct_particle;
	
	public CT_Mission ct_mission;

    public CT_Acceleration ct_acceleration;

	public CT_Audio ct_audio;
	
	public CT_GetReady ct_getReady;
	
	public CT_Material ct_material;
	
	public ConvertColider converCollider;
	
	public GameUIController gameUIController;
	
	public ResultDisplayUI resultUI;
	
	public PauseUIController pauseDisplayUI;
	
	public DieClickUI dieClickUI;
	
	public SettingClickUI settingClickUI;
	
	public LoadingUIController loadingUI;
	
	public TeachUI teachUI;

    public HelpUIController helpUI;
	
	public Audio myAudio;
	
	
	public static Controler instance;
	
	void Awake()
	{
		instance = this;
		
		RiseSdk.Instance.CloseBanner();
	}
}
