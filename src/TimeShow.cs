/*
 * Update sets IsCallShow on the attached BoxELayer according to whether the counter for runType is
 * positive: gunCount for 1, greenCount for 2, redCount for 3 and catDoubleTime for 4. While IsShow
 * is set and the game is not stopped, FixedUpdate counts initTime down once per physics step and
 * reports progress to ClickBtnResult.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeShow : MonoBehaviour {

    public int initTime;
    public bool IsShow = false;

    public int runType;

    public ClickBtnResult click;
    public TouchTest touch;

    bool issuaxin;
    // Use this for initialization
    void Start () {
        // issuaxin is only set here, so the Update checks always run.
        issuaxin = true;
    }
    // Update is called once per frame
    void Update() {
        if (runType == 1)
        {
            if (issuaxin)
            {
                if (touch.load.gunCount > 0)
                {
                    base.GetComponent<BoxELayer>().IsCallShow = true;
                }
                else
                {
                    base.GetComponent<BoxELayer>().IsCallShow = false;
                }
            }
        }
        else if (runType == 2)
        {
            if (issuaxin)
            {
                if (touch.load.greenCount > 0)
                {
                    base.GetComponent<BoxELayer>().IsCallShow = true;
                }
                else
                {
                    base.GetComponent<BoxELayer>().IsCallShow = false;
                }
            }
        }
        else if (runType == 3)
        {
            if (issuaxin)
            {
                if (touch.load.redCount > 0)
                {
                    base.GetComponent<BoxELayer>().IsCallShow = true;
                }
                else
                {
                    base.GetComponent<BoxELayer>().IsCallShow = false;
                }
            }
        } else if (runType == 4)
        {
            if (issuaxin)
            {
                if (touch.load.catDoubleTime > 0)
                {
                    base.GetComponent<BoxELayer>().IsCallShow = true;
                }
                else
                {
                    base.GetComponent<BoxELayer>().IsCallShow = false;
                }
            }
        }
    }

    void FixedUpdate() {
            if (IsShow == true)
            {
                if (touch.IsStop == false)
                {
                    // With an initTime of 100, showTime fires at 50 and 0 and runEnd fires when
                    // the count reaches -1, which is 101 steps. At Unity's default fixed timestep
                    // of 0.02 s, 50 steps equal one second.
                    initTime--;
                    if (initTime % 50 == 0)
                    {
                        click.showTime(runType);
                    }
                    // Only runType 1 calls Props1, once every 10 steps.
                    if (initTime % 10 == 0 && runType == 1)
                    {
                        click.touch.Props1();
                    }
                    if (initTime < 0)
                    {
                        IsShow = false;
                        this.click.runEnd(runType);
                    }
                }
            }
    }
}
