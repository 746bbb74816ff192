/*
 * Drives a DragonBones character through named animations and tracks which one plays in runState:
 * 1 wait, 2 high, 3 dj1, 4 dj2, 5 shoot1, 6 shoot2. Each state method plays its clip unless that
 * same clip is still playing, in which case it records the clip in nextRun instead. While isCu is
 * false, Update picks the next clip when playback stops: a queued high, dj1 or dj2, otherwise
 * wait.
 */
using UnityEngine;
using DragonBones;

public class PersonMotion : MonoBehaviour {
    private UnityArmatureComponent unityArmature;
    int runState;
    int nextRun;
    bool isShow;
    public bool isCu=false;
    // Use this for initialization
    void Start () {
        unityArmature = GetComponent<UnityArmatureComponent>();
        unityArmature.animation.timeScale = 2f;
        waitState();
        isShow = true;
    }
	
	// Update is called once per frame
	void Update () {
        if(isShow&&!isCu)
        {
            // shoot2 counts as finished at once, so on the frame after it starts it is replaced by
            // a queued clip or by wait.
            if (!unityArmature.animation.isPlaying||runState==6)
            {
                if (nextRun == 2)
                {
                    heilState();
                    // Clearing nextRun makes the queued clip play only once.
                    nextRun = -1;
                }
                else if(nextRun == 3)
                {
                    DJ1State();
                    nextRun = -1;
                }
                else if (nextRun == 4)
                {
                    DJ2State();
                    nextRun = -1;
                }
                else
                {
                    waitState();
                }
            }
        }
    }

    /// <summary>
    /// 点击主界面的跳动
    /// </summary>
    public void MainDance(int type)
    {
        
        if (isCu)
            return;
        DJ2State();
    }
    public void waitState()
    {
        if (runState == 0)
        {
            unityArmature.animation.Play("wait", -1);
        }
        else
        {
            unityArmature.animation.Play("wait", -1);
        }
        runState = 1;
    }
    public void heilState()
    {
     
        if (!unityArmature.animation.isPlaying || runState != 2)
        {
            unityArmature.animation.Play("high", -1);
            runState = 2;
        }
        else
        {
            nextRun = 2;
        }
    }
    void DJ1State()
    {
        if (!unityArmature.animation.isPlaying|| runState != 3)
        {
            unityArmature.animation.Play("dj1", 1);
            runState = 3;
        }
        else
        {
            nextRun = 3;
        }
    }
    void DJ2State()
    {
        if (!unityArmature.animation.isPlaying || runState != 4)
        {
            unityArmature.animation.Play("dj2", 1);
            runState = 4;
        }
        else
        {
            nextRun = 4;
        }
    }
    public void shootState(System.Action action)
    {
        if (!unityArmature.animation.isPlaying || runState != 5)
        {
            // The action is stored only when shoot1 actually starts, so a repeated call while it
            // plays leaves the first action in place.
            m_action = action;
            unityArmature.animation.Play("shoot1", 1);
            runState = 5;
            // When shoot1 finishes a loop, OnAnimationEventHandler drops the listener, runs the
            // stored action and switches to shoot2.
            unityArmature.AddDBEventListener("loopComplete", new ListenerDelegate<EventObject>(OnAnimationEventHandler));
        }
        else
        {
            nextRun = 5;
        }
    }
    System.Action m_action;
    void OnAnimationEventHandler(string type, EventObject eventObject)
    {
        unityArmature.RemoveDBEventListener("loopComplete", new ListenerDelegate<EventObject>(OnAnimationEventHandler));
        if (m_action != null)
        {
            // m_action is cleared after its call, so one shot runs its action at most once.
            m_action();
            m_action = null;
        }
        shoot2State();
    }
    public void shoot2State()
    {
        Debug.Log("shoot2State()");
        if (!unityArmature.animation.isPlaying || runState != 6)
        {
            unityArmature.animation.Play("shoot2", -1);
            runState = 6;
        }
        else
        {
            nextRun = 6;
        }
    }
}
