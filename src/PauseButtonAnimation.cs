using UnityEngine;

public partial class PauseButtonAnimation : MonoBehaviour
{
    /// <summary>
    /// Timing uses realtimeSinceStartup, so playback runs while timeScale is 0.
    /// </summary>
    private float startTime;
    private float length;
    private string animationStr;
    public bool isStart;
    private ChooseLevelDisplay levelList;
    public bool isLoop = false;

    public void chooseLevelAnimation(ChooseLevelDisplay chooseLevelDisplay)
    {
        levelList = chooseLevelDisplay;
        levelList.reflectFollow();
    }

    /// <summary>
    /// Throws if s is null.
    /// </summary>
    public bool isPlayAnimation(string s)
    {
        return s.Equals(animationStr);
    }

    /// <summary>
    /// Disables the previous clip before enabling s at weight 1. s must name a clip on this
    /// object's Animation.
    /// </summary>
    public void playAniamtion(string s)
    {
        //关闭前一个动画
        if (animationStr != null)
        {
            animation[animationStr].enabled = false;
            animation[animationStr].weight = 0;
        }

        //开启当前动画
        animationStr = s;
        animation[animationStr].enabled = true;
        animation[animationStr].weight = 1;
        length = animation[animationStr].length;
        startTime = Time.realtimeSinceStartup;
        isStart = true;
        // Always starts at normalizedTime 0.
        animation[animationStr].normalizedTime = (Time.realtimeSinceStartup - startTime) / length;

    }

    void Update()
    {
        if (isStart)
        {
            // At the end the time is clamped to 1. Looping restarts the timer, and a one-shot is
            // sampled at its end, switched off and cleared.
            if (Time.realtimeSinceStartup - startTime >= length)
            {
                animation[animationStr].normalizedTime = 1;

                if (isLoop)
                {
                    startTime = Time.realtimeSinceStartup;
                }
                else
                {
                    animation.Sample();
                    animation[animationStr].enabled = false;
                    animationStr = null;
                    isStart = false;
                }

                if (levelList != null)
                {
                    levelList.reflectFollow();
                }
            }
            else
            {
                // For example, 0.3 s into a 1.2 s clip gives 0.25.
                animation[animationStr].normalizedTime = (Time.realtimeSinceStartup - startTime) / length;

                if (levelList != null)
                {
                    levelList.reflectFollow();
                }
            }
        }

        // A finished one-shot already has animationStr null, so this applies only when isStart is
        // cleared from outside.
        if ((!isStart) && animationStr != null)
        {
            animation[animationStr].enabled = false;
        }
    }


}
