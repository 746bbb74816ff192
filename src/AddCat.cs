/*
 * Finds the Canvas TouchTest at start and, while IsShow is set, counts frames in initTiem,
 * resetting it to zero every 60 frames.
 */
using UnityEngine;


public class AddCat : MonoBehaviour
{
    #region  成员变量
    TouchTest touch;
    public bool IsShow;
    int initTiem = 0;

    #endregion

    #region Unity回调函数

    void Start()
    {
        touch = GameObject.Find("Canvas").GetComponent<TouchTest>();

    }

    #endregion
    void Update()
    {
        if (IsShow)
        {
            initTiem++;
            if (initTiem >= 60)
            {
                initTiem = 0;

            }
        }
    }
}
