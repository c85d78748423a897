/*
 * Plays every menu, in-game, item and engine sound through a fixed set of GameObjects that each
 * carry an AudioSource. Awake fills static clip holders through AudioUnload and then copies them
 * into this component's fields with setAudio. playSound first filters a request by the music and
 * sound settings and by GameData.isSmallScreen. It then runs the request through three switches:
 * UI sounds, item sounds and engine sounds. The engine cases set motorState, isAcc and the start
 * timestamps, and Update reads these each frame in level 1 to derive engine pitch and volume from
 * the motor's velocity. stopAllSound records which engine loops were playing so that resume can
 * restart only those.
 */
using UnityEngine;

public class Audio : MonoBehaviour {

    /// <summary>
    /// Used in playSound as a guard: an engine request whose state is already current does nothing,
    /// so repeated per-frame calls do not restart the engine sources.
    /// </summary>
    public enum MOTOR_STATE
    {
        WAIT,ACC,NOTACC,BRAKE,START
    };

    /// <summary>
    /// NULL matches no case in any of playSound's switches, so a request that the filters rewrite
    /// to NULL plays nothing.
    /// </summary>
    public enum STATE_AUDIO_NAME
    {
        NULL,GUI_BACKGROUND, GUI_BUTTON, GUI_UPGRADE,GUI_SWITCH_MOTOR, 
        GUI_MOTOR_BOOM_ONE,GUI_MOTOR_BOOM_TWO,GUI_MOTOR_BOOM_THREE,GUI_MOTOR_BOOM_FOUR,GUI_MOTOR_BOOM_FIVE,
        UI_BACKGROUND, UI_PICKUP, 
        UI_NUMBERADD, UI_COUNT_DOWN_FIRST, UI_COUNT_DOWN_SECOND, UI_COUNT_DOWN_OTHER, 
        UI_HAPPY, UI_PERSON_DIE, UI_CHEER_UP, UI_FIRE_WORK, UI_STAR, 
        UI_LIFT, UI_FAN, UI_BOMB, 
        UI_ROLL_MU, UI_ROLL_TIE, UI_REVOLUTE, UI_DROP, UI_CRASH_PLATE, UI_BOUNCE,
        MOTOR_ACC, MOTOR_BRAKE, MOTOR_NOT_ACC, MOTOR_START, MOTOR_NOTIR, MOTOR_DROP
    };
    //脚本
    public Controler controler;

    //计时器
    public GameObject OBJ_GUI_BACKGROUND;
    /// <summary>
    /// Shared by the button, upgrade, motor-switch and purchase sounds. Each of these stops the
    /// source and swaps the clip, so a new GUI sound cuts off the previous one.
    /// </summary>
    public GameObject OBJ_GUI_ONE;
    public GameObject OBJ_GUI_TWO;
    
    //ui声音
    public GameObject OBJ_UI_BACKGROUND;
    /// <summary>
    /// Shared by the pickup, number-count loop, countdown, fireworks and star sounds. Any of them
    /// replaces the clip that is currently on this source.
    /// </summary>
    public GameObject OBJ_UI_ONE;
    /// <summary>
    /// Carries the happy, person-death and cheer sounds; stopSound(UI_CHEER_UP) stops whatever is
    /// on it.
    /// </summary>
    public GameObject OBJ_UI_TWO;
    //道具ui声音
    public GameObject OBJ_UI_MODEL_FAN;
    public GameObject OBJ_UI_MODEL_BOMB;
    public GameObject OBJ_UI_MODEL_ROLL;
    public GameObject OBJ_UI_MODEL_ROLL_TIE;
    public GameObject OBJ_UI_MODEL_LIFT;
    public GameObject OBJ_UI_MODEL_FIRE;
    public GameObject OBJ_UI_MODEL_DROP;
    public GameObject OBJ_UI_MODEL_REVOLUTE;
    public GameObject OBJ_UI_MODEL_CRASHPLATE;
    public GameObject OBJ_UI_MODEL_BOUNCE;

    //电机声音
    public GameObject OBJ_MOTOR_ACC;           //加速
    public GameObject OBJ_MOTOR_NOT_ACC;       //减速
    public GameObject OBJ_MOTOR_START;         //启动
    /// <summary>
    /// Carries the throttle loop, whose pitch follows velocity in Update. Its isPlaying state is
    /// what stopAllSound saves as isAccEnger.
    /// </summary>
    public GameObject OBJ_MOTOR_THROTTLE;      //转速
    public GameObject OBJ_MOTOR_NOTIR;          //掉量
    public GameObject OBJ_MOTOR_DROP;          //接地

    //背景音声明
    public AudioClip guiBackground;

    //按钮声音
    public AudioClip button;

    //升级声音
    public AudioClip upgrade;

    //切换电机声音
    public AudioClip switchMotor;

    //购买电机
    public AudioClip motorBoomOne;
    public AudioClip motorBoomTwo;
    public AudioClip motorBoomThree;
    public AudioClip motorBoomFour;
    public AudioClip motorBoomFive;

    //ui背景音
    public AudioClip uiBackground;

    //数字跳动声
    public AudioClip numberAdd;

    //获得金币
    public AudioClip pickUp;

    //倒计时前五秒
    public AudioClip countDownFirst;

    //最后一秒
    public AudioClip countDownSecond;

    //人的死亡
    public AudioClip personDie;

    //加油声
    public AudioClip cheerUp;

    //烟花
    public AudioClip fireworks;

    //超级喜欢
    public AudioClip star;

    //开心
    public AudioClip happy;

    //开油门的声音
    public AudioClip motorThrol;

    //开油的声音
    public AudioClip motorAcc;

    //减油的声音
    public AudioClip motorBrake;

    //启动的声音
    public AudioClip motorStart;

    //不开油的声音
    public AudioClip motorNotAcc;

    //发动机掉量声音
    public AudioClip motorNotir;
    
    //发动机落地声音
    public AudioClip motorDrop;


    //===========室内场地声效====================

    //剪刀升降机
    public AudioClip lift;

    //风扇
    public AudioClip fan;

    //炸弹
    public AudioClip bomb;

    //滚筒声
    public AudioClip roll_mu;
    public AudioClip roll_tie;

    //反力
    public AudioClip revolute;

    //自动掉
    public AudioClip drop;

    //撞板
    public AudioClip crashPlate;

    //弹跳床
    public AudioClip bounce;


    /*===================START========================*/

    public MOTOR_STATE motorState;
    /// <summary>
    /// Picks the branch in Update. When true, pitch follows velocity and the engine volumes ramp
    /// up. When false, pitch decays from startPitch and the volumes fall.
    /// </summary>
    public bool isAcc;

    public int startCount;
    /// <summary>
    /// Time of the last acceleration step. Update adds the time elapsed since this stamp to the
    /// volumes and then moves the stamp to now, so each addition covers one frame.
    /// </summary>
    public float startAccTime;
    /// <summary>
    /// Same role as startAccTime for the off-throttle pitch and volume decay.
    /// </summary>
    public float startNotAccTime;

    /// <summary>
    /// Running pitch during off-throttle decay. It is seeded from the throttle source when the
    /// state switches to NOTACC, and Update rewrites it every frame.
    /// </summary>
    public float startPitch;

    /// <summary>
    /// Range that Update maps velocity onto for the throttle pitch. init sets it, with pitchMin
    /// fixed at 0.8.
    /// </summary>
    public float pitchMin;
    public float pitchMax;

    /// <summary>
    /// Copy of pitchMax taken in init so that reset can restore it.
    /// </summary>
    public float oldPitchMax;

    /// <summary>
    /// The off-throttle source volume runs from notAccVolMax when the motor is at rest down to
    /// notAccVolMin at half of maxVelocity.
    /// </summary>
    public float notAccVolMin;
    public float notAccVolMax = 0.8f;

    /// <summary>
    /// Ceiling that the acceleration loop's volume ramps toward while accelerating, and floor it
    /// decays toward otherwise.
    /// </summary>
    public float accEngerMin;
    public float accEngerMax ; 

    /// <summary>
    /// Ceiling and floor for the throttle loop's volume, used the same way as the accEnger pair.
    /// </summary>
    public float accThrolMin;
    public float accThrolMax;

    //加载室内场景使用
    public bool isBackground;
    /// <summary>
    /// Set by stopAllSound from each source's isPlaying, and read by resume to decide which engine
    /// loops to restart.
    /// </summary>
    public bool isAccEnger;
    public bool isNotir;
    public bool isNotAcc;


    /*======================end========================*/






    /*
     * 加载音乐
     */
    private void Awake()
    {
        // loadedLevel is the build index of the loaded scene. Level 1 loads textures plus the main
        // and in-game clips. Level 0 loads only the main clips.
        if (Application.loadedLevel == 1)
        {
            //加载贴图
            TextureUnload.loadTexture();

            //加载
            AudioUnload.loadMainAudio();
            AudioUnload.loadGamingAudio();
            // Item clips are loaded only when the screen is at least 500 pixels wide. On narrower
            // screens the item fields keep whatever the Inspector assigned.
            if (Screen.width >= 500)//平板加载道具音效
            {
                loadDaoju();

            }
        }

        if (Application.loadedLevel == 0)
        {
            AudioUnload.loadMainAudio();
        }
        // Must run after the loads above, because setAudio copies AudioUnload's static fields into
        // this component's clip fields.
        setAudio();
    }

    /*============================infunction=========================*/

    /*
     * 失败设置音效发动机衰角
     */
    public void fail()
    {
        // Lowers the off-throttle volume ceiling from 0.35 to 0.3 and the acceleration-loop floor
        // from 0.15 to 0.1. The throttle floor is set to the same 0.2 that init uses. reset
        // restores all three values.
        notAccVolMax = 0.3f;
        accEngerMin = 0.1f;
        accThrolMin = 0.2f;
    }

    /*
     * 接受传入参数，设置发动机的音效变化
     */
    public void init(float speedPercent, float splitStrMin, float splitStrMax)
    {
        // pitchMax is 0.9 plus 0.35 times a blend from splitStrMin to splitStrMax chosen by
        // speedPercent. For example, with min 0.2, max 1 and speedPercent 0.5, the blend is 0.8 ×
        // 0.5 + 0.2 = 0.6, which gives 0.35 × 0.6 + 0.9 = 1.11. A blend between 0 and 1 keeps
        // pitchMax between 0.9 and 1.25.
        float min = 0.9f;
        float max = 0.9f + 0.35f;

        pitchMin = 0.8f;
        pitchMax = (max - min) * ((splitStrMax - splitStrMin) * speedPercent + splitStrMin) + 0.9f;
        oldPitchMax = pitchMax;

        // These are the same volume bounds that reset writes.
        notAccVolMin = 0;
        notAccVolMax = 0.35f;

        accEngerMax = 0.35f;
        accEngerMin = 0.15f;

        accThrolMax = 0.5f;
        accThrolMin = 0.2f;

    }

    /*
     * 加载道具音效 
     */

    public void loadDaoju()
    {
        // Resources.Load returns null for a missing asset, and `as AudioClip` also yields null for
        // a non-clip asset. A playSound call for that item then plays a null clip.
        lift = Resources.Load("Audio/lift")  as AudioClip;
        fan = Resources.Load("Audio/fan") as AudioClip;
        bomb = Resources.Load("Audio/bomb") as AudioClip;
        roll_mu = Resources.Load("Audio/roll_mu") as AudioClip;
        roll_tie = Resources.Load("Audio/roll_tie") as AudioClip;
        revolute = Resources.Load("Audio/revolute") as AudioClip;
        drop = Resources.Load("Audio/drop") as AudioClip;
        crashPlate = Resources.Load("Audio/crashPlate") as AudioClip;
        bounce = Resources.Load("Audio/bounce") as AudioClip;
    }

    /*
     * 播放购买发动机的音效
     */
    public void motorBoomChoice(int index)
    {
        // Indices 0 through 3 pick the first four purchase sounds. Every other value, including
        // negative values, falls to the fifth.
        switch (index)
        {
            case 0:
                playSound(STATE_AUDIO_NAME.GUI_MOTOR_BOOM_ONE);
                break;
            case 1:
                playSound(STATE_AUDIO_NAME.GUI_MOTOR_BOOM_TWO);
                break;
            case 2:
                playSound(STATE_AUDIO_NAME.GUI_MOTOR_BOOM_THREE);
                break;
            case 3:
                playSound(STATE_AUDIO_NAME.GUI_MOTOR_BOOM_FOUR);
                break;
            default:
                playSound(STATE_AUDIO_NAME.GUI_MOTOR_BOOM_FIVE);
                break;
        }
    }

    public void motorDropGround(float percent)
    {
        // Caps percent at 1 only; values below 0 are not changed here.
        if (percent > 1)
        {
            percent = 1;
        }
        // The volume is set before the play request. MOTOR_DROP only starts when the source is
        // idle, so a second landing during playback just changes the volume of the sound already
        // playing. With sounds turned off, the volume still changes but nothing plays.
        OBJ_MOTOR_DROP.audio.volume = percent;
        playSound(STATE_AUDIO_NAME.MOTOR_DROP);
    }

    /*
     * 结束设置音效发动机衰角
     */
    public void over()
    {
        // Lowers the bounds further than fail does: the off-throttle ceiling to 0.2, the
        // acceleration floor to 0.05 and the throttle floor to 0.15.
        notAccVolMax = 0.2f;
        accEngerMin = 0.05f;
        accThrolMin = 0.15f;
    }


    /*
     * 播放音效
     */
    public void playSound(STATE_AUDIO_NAME soundType)
    {
        //没有开声音或背景声音
        if (FileData.music == 0)//不现实背景声音
        {
            // With music off, only the GUI background request is dropped.
            if (soundType == STATE_AUDIO_NAME.GUI_BACKGROUND)
            {
                soundType = STATE_AUDIO_NAME.NULL;
            }
        }

        if (FileData.sounds == 0)//不显示其他声音
        {
            // With sounds off, every request except the background is dropped. A background
            // request already turned into NULL by the music check stays NULL.
            if (soundType != STATE_AUDIO_NAME.GUI_BACKGROUND && soundType != STATE_AUDIO_NAME.NULL)
            {
                soundType = STATE_AUDIO_NAME.NULL;
            }
        }

        //游戏中
        if (GameData.isSmallScreen == true)
        {
            switch (soundType)
            {
                case STATE_AUDIO_NAME.UI_LIFT:
                case STATE_AUDIO_NAME.UI_FAN:
                case STATE_AUDIO_NAME.UI_BOMB:
                case STATE_AUDIO_NAME.UI_ROLL_MU:
                case STATE_AUDIO_NAME.UI_ROLL_TIE:
                case STATE_AUDIO_NAME.UI_REVOLUTE:
                case STATE_AUDIO_NAME.UI_DROP:
                case STATE_AUDIO_NAME.UI_CRASH_PLATE:
                case STATE_AUDIO_NAME.UI_BOUNCE:
                    soundType = STATE_AUDIO_NAME.NULL;
                    break;
                default:
                    break;
            }
        }


        /*=================================背景音乐start============================*/

        switch(soundType)
        {
            //gui背景声音
            case STATE_AUDIO_NAME.GUI_BACKGROUND:
                // Background music starts only in level 0; a background request in any other scene
                // is ignored.
                if (Application.loadedLevel == 0)
                {
                    OBJ_GUI_BACKGROUND.audio.volume = 0.7f;
                    OBJ_GUI_BACKGROUND.audio.Stop();
                    OBJ_GUI_BACKGROUND.audio.clip = guiBackground;
                    OBJ_GUI_BACKGROUND.audio.loop = true;
                    OBJ_GUI_BACKGROUND.audio.Play();
                }
                break;
            //按钮声
            case STATE_AUDIO_NAME.GUI_BUTTON:
                // Every case on OBJ_GUI_ONE follows the same pattern: stop, swap the clip, then
                // play once. Only the clip and the volume differ between them.
                OBJ_GUI_ONE.audio.volume = 1.0f;
                OBJ_GUI_ONE.audio.Stop();
                OBJ_GUI_ONE.audio.clip = button;
                OBJ_GUI_ONE.audio.loop = false;
                OBJ_GUI_ONE.audio.Play();
                break;
             //升级声音
            case STATE_AUDIO_NAME.GUI_UPGRADE:
                OBJ_GUI_ONE.audio.volume = 1.0f;
                OBJ_GUI_ONE.audio.Stop();
                OBJ_GUI_ONE.audio.clip = upgrade;
                OBJ_GUI_ONE.audio.loop = false;
                OBJ_GUI_ONE.audio.Play();
                break;
            //切换电机声音
            case STATE_AUDIO_NAME.GUI_SWITCH_MOTOR:
                OBJ_GUI_ONE.audio.volume = 1.0f;
                OBJ_GUI_ONE.audio.Stop();
                OBJ_GUI_ONE.audio.clip = switchMotor;
                OBJ_GUI_ONE.audio.loop = false;
                OBJ_GUI_ONE.audio.Play();
                break;
            //购买电机声音
            case STATE_AUDIO_NAME.GUI_MOTOR_BOOM_ONE:
                OBJ_GUI_ONE.audio.volume = 0.8f;
                OBJ_GUI_ONE.audio.Stop();
                OBJ_GUI_ONE.audio.clip = motorBoomOne;
                OBJ_GUI_ONE.audio.loop = false;
                OBJ_GUI_ONE.audio.Play();
                break;
            case STATE_AUDIO_NAME.GUI_MOTOR_BOOM_TWO:
                OBJ_GUI_ONE.audio.volume = 0.8f;
                OBJ_GUI_ONE.audio.Stop();
                OBJ_GUI_ONE.audio.clip = motorBoomTwo;
                OBJ_GUI_ONE.audio.loop = false;
                OBJ_GUI_ONE.audio.Play();
                break;
            case STATE_AUDIO_NAME.GUI_MOTOR_BOOM_THREE:
                OBJ_GUI_ONE.audio.volume = 0.8f;
                OBJ_GUI_ONE.audio.Stop();
                OBJ_GUI_ONE.audio.clip = motorBoomThree;
                OBJ_GUI_ONE.audio.loop = false;
                OBJ_GUI_ONE.audio.Play();
                break;
            case STATE_AUDIO_NAME.GUI_MOTOR_BOOM_FOUR:
                OBJ_GUI_ONE.audio.volume = 0.8f;
                OBJ_GUI_ONE.audio.Stop();
                OBJ_GUI_ONE.audio.clip = motorBoomFour;
                OBJ_GUI_ONE.audio.loop = false;
                OBJ_GUI_ONE.audio.Play();
                break;
            case STATE_AUDIO_NAME.GUI_MOTOR_BOOM_FIVE:
                // The fifth purchase sound plays at 0.6, while the other four play at 0.8.
                OBJ_GUI_ONE.audio.volume = 0.6f;
                OBJ_GUI_ONE.audio.Stop();
                OBJ_GUI_ONE.audio.clip = motorBoomFive;
                OBJ_GUI_ONE.audio.loop = false;
                OBJ_GUI_ONE.audio.Play();
                break;
            //拾起物品
            case STATE_AUDIO_NAME.UI_PICKUP:
                OBJ_UI_ONE.audio.volume = 1.0f;
                OBJ_UI_ONE.audio.Stop();
                OBJ_UI_ONE.audio.clip = pickUp;
                OBJ_UI_ONE.audio.loop = false;
                // Pitch is put back to 1 because the last-second countdown leaves this shared
                // source at 0.5.
                OBJ_UI_ONE.audio.pitch = 1.0f;
                OBJ_UI_ONE.audio.Play();
                break;
            //数字添加中
            case STATE_AUDIO_NAME.UI_NUMBERADD:
                // Starts the loop only if numberAdd is not already the clip, so calling this every
                // frame does not restart it. stopSound(UI_NUMBERADD) clears the clip so that the
                // next call can start the loop again.
                if (OBJ_UI_ONE.audio.clip != numberAdd)
                {
                    OBJ_UI_ONE.audio.volume = 1;
                    OBJ_UI_ONE.audio.clip = numberAdd;
                    OBJ_UI_ONE.audio.loop = true;
                    OBJ_UI_ONE.audio.pitch = 1.0f;
                    OBJ_UI_ONE.audio.Play();
                }
                break;
            //倒计时断断续续
            case STATE_AUDIO_NAME.UI_COUNT_DOWN_FIRST:
                // Unlike the GUI cases, the countdown cases do not call Stop first. They set the
                // clip, pitch and loop flag and then play.
                OBJ_UI_ONE.audio.volume = 0.5f;
                OBJ_UI_ONE.audio.clip = countDownFirst;
                OBJ_UI_ONE.audio.pitch = 1.0f;
                OBJ_UI_ONE.audio.loop = false;
                OBJ_UI_ONE.audio.Play();
                break;
            //到倒计时最后一秒
            case STATE_AUDIO_NAME.UI_COUNT_DOWN_SECOND:
                OBJ_UI_ONE.audio.volume = 1.0f;
                OBJ_UI_ONE.audio.clip = countDownSecond;
                // The final second reuses the countDownSecond clip at half pitch.
                // UI_COUNT_DOWN_OTHER plays the same clip at normal pitch.
                OBJ_UI_ONE.audio.pitch = 0.5f;
                OBJ_UI_ONE.audio.loop = false;
                OBJ_UI_ONE.audio.Play();
                break;
            //倒计时其他十秒内
            case STATE_AUDIO_NAME.UI_COUNT_DOWN_OTHER:
                OBJ_UI_ONE.audio.volume = 1.0f;
                OBJ_UI_ONE.audio.clip = countDownSecond;
                OBJ_UI_ONE.audio.pitch = 1.0f;
                OBJ_UI_ONE.audio.loop = false;
                OBJ_UI_ONE.audio.Play();
                break;
            //中度开心 30000
            case STATE_AUDIO_NAME.UI_HAPPY:
                // The happy, person-death and cheer sounds all share OBJ_UI_TWO, so starting one
                // replaces another that is still playing.
                OBJ_UI_TWO.audio.volume = 0.6f;
                OBJ_UI_TWO.audio.clip = happy;
                OBJ_UI_TWO.audio.loop = false;
                OBJ_UI_TWO.audio.Play();
                break;
            //人的死亡
            case STATE_AUDIO_NAME.UI_PERSON_DIE:
                OBJ_UI_TWO.audio.volume = 1.0f;
                OBJ_UI_TWO.audio.clip = personDie;
                OBJ_UI_TWO.audio.loop = false;
                OBJ_UI_TWO.audio.Play();
                break;
            //加油声200000
            case STATE_AUDIO_NAME.UI_CHEER_UP:
                OBJ_UI_TWO.audio.volume = 1.0f;
                OBJ_UI_TWO.audio.clip = cheerUp;
                OBJ_UI_TWO.audio.loop = false;
                OBJ_UI_TWO.audio.Play();
                break;
            //烟火100000
            case STATE_AUDIO_NAME.UI_FIRE_WORK:
                // Fireworks play on OBJ_UI_ONE, so they replace any pickup, countdown or
                // number-count sound on that source.
                OBJ_UI_ONE.audio.volume = 0.6f;
                OBJ_UI_ONE.audio.clip = fireworks;
                OBJ_UI_ONE.audio.pitch = 1.0f;
                OBJ_UI_ONE.audio.loop = false;
                OBJ_UI_ONE.audio.Play();
                break;
            //超级喜欢100000
            case STATE_AUDIO_NAME.UI_STAR:
                OBJ_UI_ONE.audio.volume = 1.0f;
                OBJ_UI_ONE.audio.Stop();
                OBJ_UI_ONE.audio.clip = star;
                OBJ_UI_ONE.audio.loop = false;
                OBJ_UI_ONE.audio.pitch = 1.0f;
                OBJ_UI_ONE.audio.Play();
                break;
        }

        /*=================================背景音乐end============================*/


        /*=================================道具声音音乐start============================*/
        switch (soundType)
        {
            //剪刀升降机
            case STATE_AUDIO_NAME.UI_LIFT:
                // Looping item sounds are started only when their source is idle, so repeated
                // requests keep a single loop running until stopSound stops it.
                if (OBJ_UI_MODEL_LIFT.audio.isPlaying == false)
                {
                    OBJ_UI_MODEL_LIFT.audio.clip = lift;
                    OBJ_UI_MODEL_LIFT.audio.loop = true;
                    OBJ_UI_MODEL_LIFT.audio.Play();
                }
                break;
            //风扇
            case STATE_AUDIO_NAME.UI_FAN:
                if (OBJ_UI_MODEL_FAN.audio.isPlaying == false)
                {
                    OBJ_UI_MODEL_FAN.audio.clip = fan;
                    OBJ_UI_MODEL_FAN.audio.loop = true;
                    OBJ_UI_MODEL_FAN.audio.Play();
                }
                break;
            //炸弹
            case STATE_AUDIO_NAME.UI_BOMB:
                // One-shot item sounds restart from the beginning on every request.
                OBJ_UI_MODEL_BOMB.audio.clip = bomb;
                OBJ_UI_MODEL_BOMB.audio.loop = false;
                OBJ_UI_MODEL_BOMB.audio.Play();
                break;
            //滚筒声
            case STATE_AUDIO_NAME.UI_ROLL_MU:
                if (OBJ_UI_MODEL_ROLL.audio.isPlaying == false)
                {
                    OBJ_UI_MODEL_ROLL.audio.clip = roll_mu;
                    OBJ_UI_MODEL_ROLL.audio.loop = true;
                    OBJ_UI_MODEL_ROLL.audio.Play();
                }
                break;
            case STATE_AUDIO_NAME.UI_ROLL_TIE:
                if (OBJ_UI_MODEL_ROLL_TIE.audio.isPlaying == false)
                {
                    OBJ_UI_MODEL_ROLL_TIE.audio.clip = roll_tie;
                    OBJ_UI_MODEL_ROLL_TIE.audio.loop = true;
                    OBJ_UI_MODEL_ROLL_TIE.audio.Play();
                }
                break;
            //反力
            case STATE_AUDIO_NAME.UI_REVOLUTE:
                if (OBJ_UI_MODEL_REVOLUTE.audio.isPlaying == false)
                {
                    OBJ_UI_MODEL_REVOLUTE.audio.clip = revolute;
                    OBJ_UI_MODEL_REVOLUTE.audio.loop = true;
                    OBJ_UI_MODEL_REVOLUTE.audio.Play();
                }
                break;
            //自动
            case STATE_AUDIO_NAME.UI_DROP:
                OBJ_UI_MODEL_DROP.audio.clip = drop;
                OBJ_UI_MODEL_DROP.audio.loop = false;
                OBJ_UI_MODEL_DROP.audio.Play();
                break;
            //撞版
            case STATE_AUDIO_NAME.UI_CRASH_PLATE:
                OBJ_UI_MODEL_CRASHPLATE.audio.clip = crashPlate;
                OBJ_UI_MODEL_CRASHPLATE.audio.loop = false;
                OBJ_UI_MODEL_CRASHPLATE.audio.Play();
                break;
            //弹跳床
            case STATE_AUDIO_NAME.UI_BOUNCE:
                OBJ_UI_MODEL_BOUNCE.audio.clip = bounce;
                OBJ_UI_MODEL_BOUNCE.audio.loop = false;
                OBJ_UI_MODEL_BOUNCE.audio.Play();
                break;

        }

        /*=================================道具声音音乐end============================*/

        /*===============================电机声明start===============================*/
        switch (soundType)
        {
            case STATE_AUDIO_NAME.MOTOR_ACC:
                // Only the switch into ACC starts the acceleration and throttle loops, each from
                // the clip start. Volume is not set here: Update ramps it up, measuring from
                // startAccTime.
                if (motorState != MOTOR_STATE.ACC)//没有油门音效
                {
                    
                    OBJ_MOTOR_ACC.audio.clip = motorAcc;
                    OBJ_MOTOR_ACC.audio.loop = true;
                    OBJ_MOTOR_ACC.audio.Play();
                    OBJ_MOTOR_THROTTLE.audio.clip = motorThrol;
                    OBJ_MOTOR_THROTTLE.audio.loop = true;
                    OBJ_MOTOR_THROTTLE.audio.Play();

                    motorState = MOTOR_STATE.ACC;
                    isAcc = true;
                    startAccTime = Time.time;
                }
                break;
            case STATE_AUDIO_NAME.MOTOR_BRAKE:
            // Braking and releasing the throttle are handled the same way. The loops keep playing
            // and only the state changes, so Update then decays pitch and volume.
            case STATE_AUDIO_NAME.MOTOR_NOT_ACC:
                if (motorState != MOTOR_STATE.NOTACC)
                {
                    motorState = MOTOR_STATE.NOTACC;
                    isAcc = false;
                    startNotAccTime = Time.time;
                    // Captures the current throttle pitch so the off-throttle decay in Update starts
                    // from where the sound is now.
                    startPitch = OBJ_MOTOR_THROTTLE.audio.pitch;
                }
                break;
            case STATE_AUDIO_NAME.MOTOR_START:
                // Plays the start sound once per entry into START; a later request in the same
                // state does nothing.
                if (motorState != MOTOR_STATE.START)
                {
                    OBJ_MOTOR_START.audio.volume = 0.6f;
                    OBJ_MOTOR_START.audio.clip = motorStart;
                    OBJ_MOTOR_START.audio.loop = false;
                    OBJ_MOTOR_START.audio.Play();
                    motorState = MOTOR_STATE.START;
                }
                break;
            case STATE_AUDIO_NAME.MOTOR_NOTIR:
                // Turns on the volume ramp in Update by setting isAcc and startAccTime, without
                // changing motorState. A later MOTOR_ACC request therefore still passes its guard
                // and restarts the loops.
                if (OBJ_MOTOR_NOTIR.audio.isPlaying == false)
                {
                    OBJ_MOTOR_NOTIR.audio.clip = motorNotir;
                    OBJ_MOTOR_NOTIR.audio.loop = false;
                    OBJ_MOTOR_NOTIR.audio.Play();
                    isAcc = true;
                    startAccTime = Time.time;
                }
                break;
            case STATE_AUDIO_NAME.MOTOR_DROP:
                if (OBJ_MOTOR_DROP.audio.isPlaying == false)
                {
                    OBJ_MOTOR_DROP.audio.clip = motorDrop;
                    OBJ_MOTOR_DROP.audio.loop = false;
                    OBJ_MOTOR_DROP.audio.Play();
                }
                break;
        }
        
        /*===============================电机声明end===============================*/
    }

    /* 
     * 重置音效 
     */
    public void reset()
    {
        // Putting the state back to WAIT lets the next ACC, NOT_ACC or START request through its
        // guard. The volume bounds lowered by fail or over return to their init values. Sources
        // are not stopped here.
        motorState = MOTOR_STATE.WAIT;
        notAccVolMin = 0;
        notAccVolMax = 0.35f;

        accEngerMax = 0.35f;
        accEngerMin = 0.15f;

        accThrolMax = 0.5f;
        accThrolMin = 0.2f;

        pitchMax = oldPitchMax;

        isAcc = false;
    }

    /*
    * 继续游戏
    */
    public void resume()
    {
        // Restarts only the loops that stopAllSound found playing, and only if sounds are enabled.
        // Play starts each clip from its beginning.
        if (isNotir && FileData.sounds == 1)
        {
            OBJ_MOTOR_NOTIR.audio.Play();
        }

        if (isAccEnger && FileData.sounds == 1)
        {
            OBJ_MOTOR_ACC.audio.Play();
            OBJ_MOTOR_THROTTLE.audio.Play();
        }

        if (isNotAcc && FileData.sounds == 1)
        {
            OBJ_MOTOR_NOT_ACC.audio.Play();
        }

        if (FileData.music == 1)
        {
            // Goes through playSound, so the background only restarts in level 0.
            playSound(STATE_AUDIO_NAME.GUI_BACKGROUND);
        }
    }

    /*
     * 设置音效 
     */
    public void setAudio()
    {
        // Copies the clips that AudioUnload holds. Fields not assigned here, such as upgrade,
        // switchMotor, motorStart, uiBackground and the item clips, keep their Inspector or
        // loadDaoju values. The button field takes buttonTwo.
        guiBackground = AudioUnload.mainBackground;
        motorBoomOne = AudioUnload.motorBoomOne;
        motorBoomTwo = AudioUnload.motorBoomTwo;
        motorBoomThree = AudioUnload.motorBoomThree;
        motorBoomFour = AudioUnload.motorBoomFour;
        motorBoomFive = AudioUnload.motorBoomFive;

        button = AudioUnload.buttonTwo;

        numberAdd = AudioUnload.numberAdd;

        pickUp = AudioUnload.pickUpThing;

        countDownFirst = AudioUnload.countdownfirst;

        countDownSecond = AudioUnload.countdownsecond;

        personDie = AudioUnload.personDie;

        cheerUp = AudioUnload.cheer;

        fireworks = AudioUnload.fireworks;

        star = AudioUnload.star;

        happy = AudioUnload.personHappy;

        motorAcc = AudioUnload.motorAcc;

        motorThrol = AudioUnload.motorThrol;

        motorNotAcc = AudioUnload.motorNotAcc;

        motorNotir = AudioUnload.motorNotir;

        motorDrop = AudioUnload.motorDrop;
    }

    /*
     * 结束喇叭的声音 
     */
    public void stopAllSound()
    {
        // The playing flags must be captured before the Stop calls below, because isPlaying is
        // false after Stop. isAccEnger follows the throttle source, and resume restarts both the
        // acceleration and throttle loops from it.
        if ((OBJ_MOTOR_THROTTLE.audio.isPlaying) == true)
        {
            isAccEnger = true;
        }
        else
        {
            isAccEnger = false;
        }

        if ((OBJ_MOTOR_NOT_ACC.audio.isPlaying) == true)
        {
            isNotAcc = true;
        }
        else
        {
            isNotAcc = false;
        }

        if ((OBJ_MOTOR_NOTIR.audio.isPlaying) == true)
        {
            isNotir = true;
        }
        else
        {
            isNotir = false;
        }

        // The GUI sources and the one-shot item sources (bomb, drop, crash plate, bounce) are not
        // stopped here.
        OBJ_UI_ONE.audio.Stop();
        OBJ_UI_TWO.audio.Stop();
        OBJ_MOTOR_NOTIR.audio.Stop();
        OBJ_MOTOR_ACC.audio.Stop();
        OBJ_MOTOR_NOT_ACC.audio.Stop();
        OBJ_MOTOR_START.audio.Stop();
        OBJ_MOTOR_THROTTLE.audio.Stop();

        OBJ_UI_MODEL_REVOLUTE.audio.Stop();
        OBJ_UI_MODEL_FAN.audio.Stop();
        OBJ_UI_MODEL_ROLL.audio.Stop();
        OBJ_UI_MODEL_ROLL_TIE.audio.Stop();
        OBJ_UI_MODEL_LIFT.audio.Stop();
    }

    /*
     * 定制声音被打断类型
     */
    public void stopSound(STATE_AUDIO_NAME soundType)
    {
        // Only the names listed below do anything; other values leave every source running.
        switch (soundType)
        {
            //加油声被打断
            case STATE_AUDIO_NAME.UI_CHEER_UP:
                OBJ_UI_TWO.audio.Stop();
                break;
            case STATE_AUDIO_NAME.UI_LIFT:
                OBJ_UI_MODEL_LIFT.audio.Stop();
                break;
            case STATE_AUDIO_NAME.UI_FAN:
                OBJ_UI_MODEL_FAN.audio.Stop();
                break;
            case STATE_AUDIO_NAME.UI_ROLL_MU:
            // Either roll name stops both roll sources together.
            case STATE_AUDIO_NAME.UI_ROLL_TIE:
                OBJ_UI_MODEL_ROLL.audio.Stop();
                OBJ_UI_MODEL_ROLL_TIE.audio.Stop();
                break;
            case STATE_AUDIO_NAME.UI_REVOLUTE:
                OBJ_UI_MODEL_REVOLUTE.audio.Stop();
                break;
            //一定要有油门
            case STATE_AUDIO_NAME.MOTOR_ACC:
                OBJ_MOTOR_ACC.audio.Stop();
                break;
            case STATE_AUDIO_NAME.MOTOR_NOT_ACC:
                OBJ_MOTOR_NOT_ACC.audio.Stop();
                break;
            case STATE_AUDIO_NAME.MOTOR_START:
                OBJ_MOTOR_START.audio.Stop();
                break;
            case STATE_AUDIO_NAME.MOTOR_NOTIR:
                OBJ_MOTOR_NOTIR.audio.Stop();
                break;
            //gui背景声音
            case STATE_AUDIO_NAME.GUI_BACKGROUND:
                OBJ_GUI_BACKGROUND.audio.Stop();
                // Clearing the clip leaves the source holding nothing; the next background request
                // assigns the clip again before it plays.
                OBJ_GUI_BACKGROUND.audio.clip = null;
                break;
            //数字添加中
            case STATE_AUDIO_NAME.UI_NUMBERADD:
                OBJ_UI_ONE.audio.Stop();
                OBJ_UI_ONE.audio.clip = null;
                break;
        }
    }

    /*===============================================OVER==================================*/




    /*===============================UNITY3D==========================*/
   
    void Update()
    {
        // The engine sound model runs only in level 1, where controler.ct_motor.myMotor is read
        // every frame.
        if (Application.loadedLevel == 1)
        {
            float velocity = 0.0f;
            if (GameData.isFail == true)
            {
                velocity = 0.0f;
            }
            else
            {
                // Adds the absolute y and z velocity components and ignores x. For example, y = -3
                // and z = 4 give 7, not the magnitude 5. After a failure the velocity is forced to
                // 0.
                velocity = Mathf.Abs(controler.ct_motor.myMotor.motorRigidbody.velocity.y) + Mathf.Abs(controler.ct_motor.myMotor.motorRigidbody.velocity.z);
            }


            //调整发动机声音的音效大小     
            float pitch;
            // Pitch is pitchMin up to half of maxVelocity and then rises linearly to pitchMax. For
            // example, with maxVelocity 20, pitchMin 0.8, pitchMax 1.11 and velocity 15: (15 - 10)
            // / 10 = 0.5, so pitch = 0.8 + 0.5 × 0.31 = 0.955.
            if (velocity > controler.ct_motor.myMotor.maxVelocity)
            {
                pitch = pitchMax;
            }
            else
            {
                pitch = pitchMin + (velocity - controler.ct_motor.myMotor.maxVelocity / 2) / (controler.ct_motor.myMotor.maxVelocity / 2) * (pitchMax - pitchMin);
                if (pitch <= pitchMin)
                {
                    pitch = pitchMin;
                }
            }

            if (isAcc == false)
            {
                // startNotAccTime is reset every frame, so the subtraction is one frame's
                // duration. Pitch therefore drops by about 1 per second from the value captured
                // when the throttle was released, and it is clamped at pitchMin.
                pitch = startPitch - (Time.time - startNotAccTime) * (1);//每秒减少1的pitch
                startPitch = pitch;

                if (pitch <= pitchMin)
                {
                    pitch = pitchMin;
                }
            }
            // The acceleration loop follows the throttle pitch minus 0.2, with a floor of 0.8.
            OBJ_MOTOR_ACC.audio.pitch = pitch - 0.2f;
            if (OBJ_MOTOR_ACC.audio.pitch <= 0.8f)
            {
                OBJ_MOTOR_ACC.audio.pitch = 0.8f;
            }


            OBJ_MOTOR_THROTTLE.audio.pitch = pitch;
            pitch = 0.0f;

            // The pitch variable is reused here for volume. The off-throttle volume falls linearly
            // from notAccVolMax at rest to notAccVolMin at half of maxVelocity. For example, with
            // 0.35, 0, maxVelocity 20 and velocity 5: 0.35 - 5 / 10 × 0.35 = 0.175.
            if (velocity > controler.ct_motor.myMotor.maxVelocity / 2)
            {
                pitch = notAccVolMin;
            }
            else
            {
                pitch = notAccVolMax - (velocity) / (controler.ct_motor.myMotor.maxVelocity / 2) * (notAccVolMax - notAccVolMin);
            }

            OBJ_MOTOR_NOT_ACC.audio.volume = pitch;//调整减油门音效衰减


            if (isAcc == true)
            {

                // Each frame adds that frame's duration while the volume is below its ceiling, so
                // the ceiling can be passed by up to one step. At 60 fps, rising from 0 to 0.35
                // takes about 21 frames.
                if ((OBJ_MOTOR_ACC.audio.volume) < (accEngerMax))
                {
                    OBJ_MOTOR_ACC.audio.volume += (Time.time - startAccTime) * (1);
                }

                if ((OBJ_MOTOR_THROTTLE.audio.volume) < accThrolMax)
                {
                    OBJ_MOTOR_THROTTLE.audio.volume += (Time.time - startAccTime) * (1);
                }

                // Moving the stamp to now is what turns the next frame's difference into a single
                // frame's duration.
                startAccTime = Time.time;
            }
            else
            {

                if ((OBJ_MOTOR_ACC.audio.volume) > accEngerMin)
                {
                    // Volumes fall by about 0.5 per second toward their floors. For example, the
                    // throttle loop takes about 0.6 s to drop from 0.5 to 0.2.
                    OBJ_MOTOR_ACC.audio.volume -= (Time.time - startNotAccTime) * (0.5f);
                }

                if ((OBJ_MOTOR_THROTTLE.audio.volume) > accThrolMin)
                {
                    OBJ_MOTOR_THROTTLE.audio.volume -= (Time.time - startNotAccTime) * (0.5f);
                }

                startNotAccTime = Time.time;
            }

        }
    }

    /*===============================UNITY3D==========================*/
}
