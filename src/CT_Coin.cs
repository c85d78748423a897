/*
 * Orders coin groups by world z and gives each coin its group's index, which keys the stored
 * pickup flags. sortCoin sorts the list and then calls setIndex. For each group, setIndex tags
 * every direct child whose name contains "gold", and collects those already recorded as picked up.
 * On a first pass, when the stored list is empty, it then appends one false flag per group to both
 * pickup lists.
 */
using UnityEngine;
using System.Collections;

public class CT_Coin : MonoBehaviour {
    public System.Collections.ArrayList coinList = new System.Collections.ArrayList();

    /// <summary>
    /// 设置索引
    /// </summary>
    void setIndex()
    {
        Transform[] tmpArray = (Transform[])coinList.ToArray(typeof(Transform));
        for (int i = 0; i < tmpArray.Length; i++)
        {
            // Iterates only the group's direct children, and every coin in one group gets the same
            // index.
            foreach (Transform trans in tmpArray[i].GetComponentInChildren<Transform>())
            {
                if (trans.name.Contains("gold"))
                {
                    trans.GetComponent<Coin>().index = i;
                    // This check runs before the lists are filled below, so on a first pass it
                    // sees an empty list.
                    if (trans.GetComponent<Coin>().checkIsPickUp(GamingStorageData.checkPointPickUpCoin))
                    {
                        trans.GetComponent<Coin>().pickUpCoin();
                    }
                }
            }
        }
        // Filled only when empty, so the lists keep their earlier length after later sorts even if
        // the group count changes.
        if (GamingStorageData.checkPointPickUpCoin.Count == 0)
        {
            for (int i = 0; i < tmpArray.Length; i++)
            {
                GamingStorageData.checkPointPickUpCoin.Add(false);
                GamingStorageData.pickUpCoin.Add(false);
            }
        }

    }

    /// <summary>
    /// 通过游戏节点在Z轴位置排序
    /// </summary>
	public void sortCoin()
    {
        // An empty list returns before setIndex, so the pickup lists are not filled.
        if (coinList.Count == 0)
        {
            return;
        }

        Transform[] tmpArray = (Transform[])coinList.ToArray(typeof(Transform));

        int k = 0, l = 0;
        k = tmpArray.Length - 1;
        for (; k > 0; k--)
        {
            for (l = 0; l < k; l++)
            {
                // Same z-ascending bubble sort as the checkpoints; groups at equal z may swap
                // places.
                if (tmpArray[l].position.z >= tmpArray[l + 1].position.z)
                {
                    Transform tmp = tmpArray[l];
                    tmpArray[l] = tmpArray[l + 1];
                    tmpArray[l + 1] = tmp;
                }
            }
        }



        coinList.Clear();
        for (k = 0; k < tmpArray.Length; k++)
        {
            coinList.Add(tmpArray[k]);
        }

        setIndex();
    }

	public void reset()
	{
        coinList.Clear();
	}
	
}
