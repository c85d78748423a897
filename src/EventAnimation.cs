/*
 * setFalse deactivates the GameObject that this component sits on.
 */
using UnityEngine;

public class EventAnimation : MonoBehaviour {
    #region 函数
    public void setFalse()
    {

        this.gameObject.SetActive(false);
    }
    #endregion
}
