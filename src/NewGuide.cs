/*
 * Steps through a tutorial whose current step is kept in PlayerPrefs under NewGuide and starts at
 * 1. Update shows only newGuideObj[step - 1] and hides the rest, so a step past the end of the
 * array shows none. nextGuide advances the step and pauses or resumes TouchTest at set steps.
 */
using UnityEngine;

public class NewGuide : MonoBehaviour
{
    private TouchTest touch;
    public GameObject[] newGuideObj;
    public UnityEngine.UI.Button[] btnBack;
    bool newGuideOpen = true;
    int newGuideSteps=1;
    void Start()
    {
        touch = GameObject.Find("Canvas").GetComponent<TouchTest>();
        newGuideSteps = PlayerPrefs.GetInt("NewGuide", 1);
        // A saved step of 10 or 17 advances at once on load.
        if (newGuideSteps == 10 || newGuideSteps == 17)
            nextGuide();
        else if (newGuideSteps >= newGuideObj.Length)
            newGuideOpen = false;
        Debug.Log("新手： " + newGuideSteps);
        btnBack[0].onClick.AddListener(() =>
        {
            CancelInvoke("nextGuide");
            nextGuide();
        });
    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < newGuideObj.Length; i++)
        {
            if (i == newGuideSteps - 1)
            {
                newGuideObj[i].gameObject.SetActive(true);
            }
            else
            {
                newGuideObj[i].gameObject.SetActive(false);
            }
        }
        
    }
    public int getNewGuideSteps()
    {
        return newGuideSteps;
    }
    public bool getNewGuideOpen()
    {
        return newGuideOpen;
    }
    
    public void nextGuide()
    {
        js002.logEvent("NewGuide:" + newGuideSteps);
        newGuideSteps++;
        // Steps 5, 8, 9 and 15 are not saved, so a restart at one of them resumes from the step
        // saved before it.
        if (newGuideSteps == 5 || newGuideSteps == 8 || newGuideSteps == 9||newGuideSteps==15)
        {
            
        }
        else
        {
            PlayerPrefs.SetInt("NewGuide", newGuideSteps);
        }
        // Steps 7, 11, 14 and 16 stop the run, and the step after each one resumes it.
        if (newGuideSteps == 7 || newGuideSteps == 11 || newGuideSteps == 14 || newGuideSteps == 16)
        {
            touch.StopRun();
        }
        else if (newGuideSteps == 8 || newGuideSteps == 12 || newGuideSteps == 15 || newGuideSteps == 17)
        {
            touch.GoonRun();
        }
        if (newGuideSteps == 3)
        {
            Invoke("nextGuide", 5f);//防止玩家中途停止点击，影响晃动图标指引
        }
        else if (newGuideSteps>17)
        {
            newGuideOpen = false;
        }
    }
}
