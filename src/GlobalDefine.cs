
/*
 * Global constants shared across the game: split characters and their string forms, state and mode
 * codes, timing values, resource paths, and the name strings that objects, animations and data
 * entries are matched against. The only behaviour is init, which computes screenScale once by
 * comparing the screen size with an 800 by 480 reference. The values are plain strings and
 * numbers, so a change here affects every place that compares against them.
 */
using UnityEngine;

public class GlobalDefine
{
	/// <summary>
	/// Stays at zero until init runs, and zero is the signal that tells init the scale has not been
	/// computed yet.
	/// </summary>
	public static Vector2 screenScale=Vector2.zero;
	//截断分隔符，按	"_"截断
	public static char[] Seperator_Across_Array={'_'};
	//截断分隔符，按	":"截断
	public static char[] Seperator_Data_Array={':'};
	//截断分隔符，按	"^"截断
	public static char[] Seperator_Dor_Array={'^'};
	//截断分隔符，按	","截断
	public static char[] Seperator_Douhao_Array={','};
	//截断分隔符，按	"换行"截断
	public static char[] Seperator_line_Array={'\n'};
	//截断分隔符，按	"|"截断
	public static char[] Seperator_Para_Array={'|'};
	//截断分隔符，按	";"截断
	public static char[] Seperator_Part_Array={';'};
	
	/// <summary>
	/// Call before anything reads screenScale, since until then both axes are zero.
	/// </summary>
	public static void init()
	{
		// Example: a 1600 by 960 screen gives a scale of 2 on both axes, and later calls keep that
		// value even if the screen size changes.
		if(screenScale==Vector2.zero)
		{
			screenScale.x=Screen.width/800.0f;
			screenScale.y=Screen.height/480.0f;	
		}
	}
	
	//全局常见的常量
	public const int UN_COMPLETE=0;	//未完成
	public const int ALREADY_COMPLETE=1;	//完成
	public const int JUST_COMPLETE=2;	//刚刚完成
	/// <summary>
	/// The gear codes are not ordered by size: MAX is 0, MIN 1 and MIDDLE 2.
	/// </summary>
	public const int MIN=1;	//最小挡
	public const int MIDDLE=2;//中等挡
	public const int MAX=0;	//最大挡
	/// <summary>
	/// Scene codes 0 to 3 share values with the other code groups, so a number only has meaning in
	/// its own context.
	/// </summary>
	public const int CITY=0;	//城市
	public const int FOREST=1;	//森林
	public const int DESERT=2;	//沙漠
	public const int SNOW=3;	//冰雪
	public const int NO_SCENE=0;	//无场景
	public const int OWN_SCENE=1;	//有场景
	public const int BASE_SCENE=2;	//基础场景
	public const int RESET_SCENE=3;	//重置场景
	public const float TIMES=2;	//时间常数
	public const float PAUSE_TIME=0.001f;//暂停时间
	/// <summary>
	/// One frame at 30 frames per second, about 0.0333 seconds; 240 frames of this length come to 8
	/// seconds.
	/// </summary>
	public const float FRAME_TIME=1.0f/30;
	public const int FRAME_ALL=240;
	public const float ACC_TIME=0.1f;
	
	//常用分隔符
	public const string SEPERATOR_DOR="^";
	public const string SEPERATOR_PARA="|";
	public const string SEPERATOR_PART=";";
	public const string SEPERATOR_DATA=":";
	
	//场景类型
	public const string UN_MESH="unMesh";	
	public const string UN_BAKE="_unBake";
	public const string BUILD_COMMON="_build_common";
	public const string SPHERE_COLLIDER="_sphereCollider";
	public const string BOX_COLLIDER="_boxCollider";
	public const string CAP_COLLIDER="_capCollider";
	public const string MESH_COLLIDER="_meshCollider";
	public const string MARSH_TRIGGER="_marshTrigger";
	//后摔
	public const string GROUND_FORERAKE="ground_forerake";
	public const string GROUND_FORERAKE_RESUME="ground_forerake_resume";
	public const string GROUND_FORERAKE_TO_BACK="ground_foreake_to_back";
	public const string GROUND_BACK="ground_back";
	public const string GROUND_BACK_RESUME="ground_back_resume";
	public const string GROUND_BACK_TO_FORERAKE="ground_back_to_foreake";
	
	public const string AIR_FORERAKE="air_forerake";
	public const string AIR_FORERAKE_RESUME="air_forerake_resume";
	public const string AIR_FORERAKE_TO_BACK="air_foreake_to_back";
	public const string AIR_BACK="air_back";
	public const string AIR_BACK_RESUME="air_back_resume";
	public const string AIR_BACK_TO_FORERAKE="air_back_to_foreake";
	//文件路径
	public const string ANIMATION_DATA_TXT_PATH="Assets/Resources/Biker/AnimationData/";
	public const string ANIMATION_TXT_PATH="Assets/Resources/Biker/CurveData/";
	
	
	public const string FOLDER_DECOMPOSE_ROOT="Assets/Resources/Scene/DecomposeScene/";
	/// <summary>
	/// Built from the root by constant concatenation, so changing FOLDER_DECOMPOSE_ROOT moves every
	/// subfolder with it.
	/// </summary>
	public const string FOLDER_DECOMPOSE_TXT=FOLDER_DECOMPOSE_ROOT+"txt/";
	public const string FOLDER_DECOMPOSE_PREFAB_DAOJU=FOLDER_DECOMPOSE_ROOT+"prefabs/daoju/";
	public const string FOLDER_DECOMPOSE_PREFAB_SCENE=FOLDER_DECOMPOSE_ROOT+"prefabs/scene/";
	
	public const string FOLDER_COMPOSE_ROOT="Assets/Resources/Scene/ComposeScene/";
	public const string FOLDER_COMPOSE_PREFAB=FOLDER_COMPOSE_ROOT+"prefabs/";
	
	//数据位置
	public const string COIN="coin";	
	public const string START="start";
	public const string END="end";
	public const string CHECK_POINT="sign";	
	public const string COMMON="common";
	public const string ORG="org";
	public const string NORMAL="normal";
	
	//SN
	public const string SN_A="sn-a";	
	public const string SN_B="sn-b";
	public const string SN_C="sn-c";
	public const string SJT_A="sjt-a";
	public const string SJT_B="sjt-b";
	public const string SJT_C="sjt-c";
	public const string SJT_D="sjt-d";
	public const string SJT_E="sjt-e";

	public const string CAR_A="car-a";
	public const string CAR_B="car-b";
	public const string DS_A="ds-a";
	public const string DS_B="ds-b";
	public const string FS_A="fs-a";
	public const string FS_B="fs-b";
	public const string FS_C="fs-c";
	public const string GT_A="gt-a";
	public const string GT_B="gt-b";
	public const string GT_C="gt-c";
	public const string GT_D="gt-d";
	public const string GT_E="gt-e";
	public const string GT_F="gt-f";
	public const string GT_G="gt-g";
	public const string HB_A="hb-a";
	public const string HB_B="hb-b";
	public const string HB_C="hb-c";
	public const string HB_D="hb-d";
	public const string HB_E="hb-e";
	public const string JZX_A="jzx-a";
	public const string JZX_C="jzx-c";
	public const string JZX_H="jzx-h";
	public const string JZX_L="jzx-l";
	public const string JZX_Z="jzx-z";
	public const string LT_A="lt-a";
	public const string LT_B="lt-b";
	public const string MT_A="mt-a";
	public const string MT_B="mt-b";
	public const string MT_C="mt-c";
	public const string TB_A="tb-a";
	public const string TB_B="tb-b";
	public const string TB_C="tb-c";
	public const string TB_D="tb-d";
	public const string TB_E="tb-e";
	public const string TB_F="tb-f";
	public const string TB_G="tb-g";
	public const string TB_H="tb-h";
	public const string TQ_A="tq-a";
	public const string TQ_B="tq-b";
	public const string TQ_C="tq-c";
	public const string TQ_D="tq-d";
	public const string TT_A="tt-a";
	public const string TT_B="tt-b";
	public const string TT_C="tt-c";
	public const string TT_D="tt-d";
	public const string TT_E="tt-e";
	public const string TT_F="tt-f";
	public const string TT_G="tt-g";
	public const string TT_H="tt-h";
	public const string TT_I="tt-i";
	public const string TT_J="tt-j";
	public const string TT_K="tt-k";
	public const string W_A="w-a";
	public const string W_B="w-b";
	public const string W_C="w-c";
	public const string W_D="w-d";
	public const string W_E="w-e";
	public const string W_F="w-f";
	public const string W_G="w-g";
	public const string W_H="w-h";
	public const string W_I="w-i";
	public const string XZ_A="xz-a";
	public const string XZ_B="xz-b";
	public const string XZ_C="xz-c";
	public const string XZ_D="xz-d";
	public const string XZ_E="xz-e";
	public const string YT_A="yt-a";
	public const string YT_B="yt-b";

	public const string CF_TBB="cf-tbb";
	public const string CF_TBD="cf-tbd";
	public const string CF_TBE="cf-tbe";
	public const string CF_TQA="cf-tqa";
	public const string CF_YTA="cf-yta";
	public const string CF_YTB="cf-ytb";
	public const string CF_JZX="cf-jzx";
	public const string CF_XZA="cf-xza";
	public const string CF_XZB="cf-xzb";

	public const string CF_GTAB="cf-gtab";
	public const string CF_JZXB="cf-jzxb";
	public const string CF_HBA="cf-hba";
	public const string CF_XZE="cf-xze";
	public const string CF_SJTZ="cf-sjtz";
	public const string CF_SJTC="cf-sjtc";
	public const string CF_SJTCD="cf-sjtcd";

	public const string CF_DSBB="cf-dsbb";
	public const string CF_GTAA="cf-gtaa";
	public const string CF_GTEA="cf-gtea";
	public const string CF_GTDA="cf-gtda";
	public const string CF_TTB="cf-ttb";
	public const string CF_TBC="cf-tbc";
	
	public const string CF_TBCA="cf-tbca";
	public const string CF_SNTT="cf-sntt";
	public const string CF_TTD="cf-ttd";
	public const string CF_SNC="cf-snc";
	public const string CF_TGB="cf-tgb";
	public const string CF_TTF="cf-ttf";
	public const string CF_HQ="cf-hq";
	public const string CF_HQA="cf-hqa";
	public const string CF_GTB="cf-gtb";
	public const string CF_DSB="cf-dsb";
	public const string CF_SJTB="cf-sjtb";
	public const string CF_SJTA="cf-sjta";
	public const string CF_GTD="cf-gtd";
	public const string CF_HBE="cf-hbe";
	public const string CF_ZD="cf-zd";
	public const string CF_DLMB="cf-dlmb";
	public const string CF_GTG="cf-gtg";
	public const string CF_YH="cf-yh";
	public const string CF_GTE="cf-gte";
	public const string CF_GTF="cf-gtf";
	public const string CF_FSAB="cf-fsab";
	/// <summary>
	/// Object names compared as plain strings; the value is what must match, not the constant name.
	/// </summary>
	public const string GROUND="dimian";	
	public const string ICE="bingmian";	
	public const string FENG_CHE="fengche";	
	public const string STORAGE="cunchudian";	
	public const string DIAN_TI="dianti";	
	public const string WIND="wind";			
	/// <summary>
	/// The leading + or - is part of the value and separates the start and end markers of the two
	/// wind directions.
	/// </summary>
	public const string FORWARD_WIND_START="+windStart";
	public const string FORWARD_WIND_END="+windEnd";
	public const string NE_WIND_START="-windStart";
	public const string NE_WIND_END="-windEnd";
	public const string NITRO_TEACH="notirTrigger";		
	public const string HANDLE_TEACH="handleTrigger";		
	public const string BRAKE_TEACH="brakeTrigger";		
	public const string TITL_TEACH="titlTrigger";			
	public const string SKY="tiankong";			
		
	public const string BASE_JOINT="Bip01";	
	/// <summary>
	/// Resources-relative paths with no Assets/Resources prefix, the same form GarageMotorLevelUp
	/// passes to Resources.Load.
	/// </summary>
	public const string LOAD_MOTOR_PROPERTY_PATH="Motor/data/motorProperty";
	public const string LOAD_MOTOR_PATH="Motor/motor";
	public const string LOAD_BIKER_PATH="Biker/biker";
	public const string TERRAIN="terrain";			
	public const string BOUNDS="bounds";		
	
	public const string HOUSE_SMOKE="houseSmoke";		
	/// <summary>
	/// Layer name that HandleTrigger and JointMoveObj pass to LayerMask.NameToLayer to recognise
	/// the motor.
	/// </summary>
	public const string MOTOR_LAYER="motor";
	
	//小人动作控制
	public const string SQUAT_HIGH="squat_high";
	public const string SQUAT_LOW="squat_low";
	public const string STAND="stand";
}
