/*
 * Gathers integer identifiers for UI controls into named constants, grouped by screen. Each
 * screen's constants sit in their own block of ten, for example 0–8 in play and 140–145 for
 * teaching, and no two constants share a value.
 */
using UnityEngine;


public class UiSign
{
	/// <summary>
	/// Direction values start at 10000, far above every screen block, so they cannot clash with the
	/// identifiers below; RIGHT is 10000 and LEFT 10001.
	/// </summary>
	public const  int LEFT=10001;
	public const  int RIGHT=10000;
	public const  int UP=10002;
	public const  int DOWN=10003;
	//主场景
	public const int PLAY_GAME_UI_ACC=0;
	/// <summary>
	/// In-game controls use 0–8; HELP, FLAME_PUSH and SKIP (6–8) are declared further down.
	/// </summary>
	public const int PLAY_GAME_UI_BRAKE=1;
	public const int PLAY_GAME_UI_PITCHUP=2;
	public const int PLAY_GAME_UI_PITCHDOWN=3;
	public const int PLAY_GAME_UI_RAISE=4;
	public const int PLAY_GAME_UI_RESET=5;


	//pause场景
	public const int PAUSE_UI_RESUME=11;
	/// <summary>
	/// Pause controls use 10–15.
	/// </summary>
	public const int PAUSE_UI_RESTART=10;
	public const int PAUSE_UI_GIVEUP=12;
	public const int PAUSE_UI_SETTING=13;
	public const int PAUSE_UI_SKIPNO=14;
	public const int PAUSE_UI_SKIPYES=15;
	
	/// <summary>
	/// Level choice uses 20–24, with BEFORE, EXIT and TIPS declared later.
	/// </summary>
	public const  int CHOOSE_LEVEL_PARENT=20;
	public const  int CHOOSE_LEVEL_NEXT=21;
	
	public const int LIMIT_EXIT=120;
	public const int LIMIT_OK=121;
	
	public const int BOUNDS_EXIT=100;
	public const int BOUNDS_OK=101;
	public const int BOUNDS_BACK=102;
	
	/// <summary>
	/// Setting controls use 60–67.
	/// </summary>
	public const int SETTING_GRAVITY=60;
	public const int SETTING_HANDLE=61;
	public const int SETTING_MUSIC=62;
	public const int SETTING_SOUND=63;
	public const int SETTING_RESET=64;
	public const int SETTING_BACK=65;
	public const int SETTING_PEOPLE=66;	
	public const int SETTING_CREDIT_BACK=67;	
	
	/// <summary>
	/// Store uses 110 and 115, leaving 111–114 without a name.
	/// </summary>
	public const int STORE_EXIT=110;
	public const int STORE_BASE=115;
	
	
	public const int MAIN_QUICK_START=70;
	public const int MAIN_CAREER=71;
	public const int MAIN_GARAGE=72;
	public const int MAIN_MORE_GAME=73;
	public const int MAIN_SETTING=74;
	public const int MAIN_RATE=75;
	public const int MAIN_LIFT=76;
	
	/// <summary>
	/// Garage uses 80–86 plus 89, leaving 87 and 88 without a name.
	/// </summary>
	public const int GARAGE_BEFORE=82;
	public const int GARAGE_NEXT=81;
	public const int GARAGE_EXIT=80;
	public const int GARAGE_UPGRADE=83;
	public const int GARAGE_OK_NEXT=84;
	public const int GARAGE_BUY_MOTOR=85;
	public const int GARAGE_MOTOR_BACK=86;
	public const int GARAGE_LEVEL_UP_BASE=89;
	
	/// <summary>
	/// Death screen uses 50–56, declared out of numeric order.
	/// </summary>
	public const int DIE_LISTEN=53;
	public const int DIE_CHECK=55;
	public const int DIE_RETRY=51;
	public const int DIE_CONTINUE=50;
	public const int DIE_MAIN=52;
	public const int DIE_GARAGE=54;
	public const int DIE_NO=56;
	
	
	public const int LOADING_EXIT=91;
	public const int LOADING_NEXT=92;
	
	/// <summary>
	/// Exit dialog uses 130–133.
	/// </summary>
	public const int EXIT_YES=131;
	public const int EXIT_NO=132;
	public const int EXIT_EXIT=130;
	public const int EXIT_MOREGAME=133;
	
	/// <summary>
	/// Result screen uses 30–37, listed from highest to lowest.
	/// </summary>
	public const int RESULT_UI_RATE_NO=37;
	public const int RESULT_UI_RATE_YES=36;
	public const int RESULT_UI_TIPS=35;
	public const int RESULT_UI_ACCOUNT_LIST=34;
	public const int RESULT_UI_LAST_MENU=33;
	public const int RESULT_UI_LAST_RETRY=32;
	public const int RESULT_UI_LAST_NEXT=31;	
	public const int RESULT_UI_ACCOUNT_NEXT=30;

	/// <summary>
	/// These complete the in-game block 0–8.
	/// </summary>
	public const int PLAY_GAME_UI_HELP=7;
	public const int PLAY_GAME_UI_FLAME_PUSH=6;
	public const int PLAY_GAME_UI_SKIP=8;	
	
	/// <summary>
	/// Shared UI entries use 40–46.
	/// </summary>
	public const int COMMON_UI_ADD_COIN = 40;
	public const int COMMON_UI_RESULT = 41;
	public const int COMMON_UI_DIE = 42;
	public const int COMMON_UI_MAIN = 43;
	public const int COMMON_UI_LEVEL = 44;
	public const int COMMON_UI_GARAGE = 45;
	public const int COMMON_UI_LOADING = 46;
	
	public const int  CHOOSE_LEVEL_BEFORE=22;
	
	public const int CHOOSE_LEVEL_EXIT=23;
	public const int CHOOSE_LEVEL_TIPS=24;
	
	
	
	/// <summary>
	/// Teaching controls use 140–145.
	/// </summary>
	public const int TEACH_BACK=140;
	public const int TEACH_POINT=145;
	public const int TEACH_CHOOSE_MODE_OK=141;
	public const int TEACH_GRAVITY=142;
	public const int TEACH_BUTTON=143;
	public const int TEACH_NOTIR_TIPS=144;
}
