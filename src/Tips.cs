/*
 * Holds the loading-screen tip texts and the two tip indices chosen for display.
 */
using UnityEngine;

public class Tips : MonoBehaviour
{
   //对应texts_tips 文件数据
    public const int TIPS_COUNT = 8;
    /// <summary>
    /// init must run before tipsArray is read; until then its entries are null.
    /// </summary>
    public static string[] tipsArray = new string[TIPS_COUNT];

    //游戏加载界面显示的提示的索引
    public static int tipOne = 5;
    /// <summary>
    /// tipOne and tipTwo keep 5 and 6 until getTipsIndex runs.
    /// </summary>
    public static int tipTwo = 6;

    public static void init()
    {
        tipsArray[0] =  "Select you Control Mode \n  in Settings.";
        tipsArray[1] = "Nitro is extremly helpful \n  sometimes.";
        tipsArray[2] = "Fullfill the Tasks and get \n  3-Star.";
        tipsArray[3] = "Do not always Accelerate. \n  It's quite dangerous.";
       
        tipsArray[4] = "Nitro cabin gets filled \n while Flipping and Soaring.";
        tipsArray[5] = "Keep balance also in the AIR!";
        tipsArray[6] = "Coins will bring you extra \n reward!";
        tipsArray[7] = "Remember to press Brake \n when necessary.";
    }

    public static void getTipsIndex()
    {
        // Random.Range with ints excludes its upper bound, so with 8 tips one index comes from
        // each half and the two tips always differ.
        tipOne = Random.Range(0, TIPS_COUNT / 2);//[0,3]
        tipTwo = Random.Range(TIPS_COUNT / 2, TIPS_COUNT);//[4,7]
    }
}
