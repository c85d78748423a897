/*
 * One tile in the level-select list. A click forwards its big and small map indices to LevelUI
 * when that UI is displayed and accepts touches. The setters switch the locked or unlocked look
 * and fill in star, number, time and death-count labels.
 */
using UnityEngine;

public class SmallLevelUnit:MonoBehaviour
{
    public LevelUIController LevelUI;

    public GameObject allObj;
    public UIButton background;
    public GameObject Lock;
    public UILabel number;
    public UILabel time;
    public UILabel dieCount;
    public UISprite[] star = new UISprite[3];

    public int bigMapIndex;
    public int smallMapIndex;


    public void BtnOnClick()
    {
        if (LevelUI.isDisplay&&LevelUI.isCanTouch)
        {
            LevelUI.parseLevel(bigMapIndex, smallMapIndex);
        }
    }
    /// <summary>
    /// A locked tile shows the lock, swaps the background and hides all three stars.
    /// </summary>
    public void SetLockedUI()
    {
        Lock.SetActive(true);
        background.normalSprite = "40002";
        number.color = Color.white;
        for (int i = 0; i < 3; i++)
        {
            star[i].gameObject.SetActive(false);
        }
    }
    public void SetUnLockedUI(int starNum)
    {
        Lock.SetActive(false);
        background.normalSprite = "40001";
        // Three stars colour all three labels yellow; fewer colour only the number blue and leave
        // the time and death colours unchanged.
        if (starNum == 3)
        {
            number.color = Color.yellow;
            time.color = Color.yellow;
            dieCount.color = Color.yellow;
        }
        else
        {
            number.color = Color.blue;
        }
        for (int i = 0; i < 3; i++)
        {
            star[i].gameObject.SetActive(true);
            // The first starNum stars get sprite 40003 and the rest 40004; starNum 0 gives three
            // 40004 stars.
            if (i < starNum)
            {
                star[i].spriteName = "40003";
            }
            else
            {
                star[i].spriteName = "40004";
            }
        }
    }

    public void SetTimeText(float time)
    {
        // -1 means no recorded time.
        if (time == -1)
        {
            this.time.text = "--:--";
        }
        else
        {
            // The fraction is truncated first: 125.7 becomes 125, which is 2 min 5 s and shows as
            // "02:05". Minutes above 99 print every digit.
            int minutes = (int)time / 60;
            int second = (int)time % 60;
            string minutesText;
            string secondText;
            minutesText = minutes >= 10 ? "" + minutes : "0" + minutes;
            secondText = second >= 10 ? "" + second : "0" + second;
            this.time.text = minutesText + ":" + secondText;

        }
    }
    public void SetDieCountText(int count)
    {
        // -1 means no recorded death count.
        if (count == -1)
        {
            dieCount.text = "--";
        }
        else
        {
            dieCount.text = "" + count;
        }
    }
    public void SetNumberText(int num)
    {
        // Numbers below 10 are zero-padded: 7 shows as "07".
        number.text = num >= 10 ? "" + num : "0" + num;
    }

}
