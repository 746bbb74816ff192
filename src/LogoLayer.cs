/*
 * Shows a splash screen while the "Robot" scene loads in the background, holding activation until
 * a counter reaches 100. Start schedules the load coroutine; Update then raises the counter one
 * step per frame toward the load progress, activates the scene at 100, and swaps the two images.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LogoLayer : MonoBehaviour
{
    AsyncOperation asy;
    float value;
    public Image go;
    public Image nextgo;
    int js;
    // Use this for initialization
    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Invoke("startLoadScene", 0.1f);
    }
    private void startLoadScene()
    {
        StartCoroutine(LoadScene());
    }
    // Update is called once per frame
    void Update()
    {
        Debug.Log("Update :" + asy);
        if (asy == null) { return; }
        int target = 0;
        // Progress halts at 0.9 while activation is held, so that counts as 100; a progress of
        // 0.45 gives a target of 45.
        if (asy.progress < 0.9f)
        {
            target = (int)(asy.progress * 100);
        }
        else
        {
            target = 100;
        }
        if (value < target)
        {
            value += 1;
        }

        Debug.Log("加载进度 :" + value);
        if (value == 100)
        {
            asy.allowSceneActivation = true;
        }
        Trans();
    }

    IEnumerator LoadScene()
    {
        asy = SceneManager.LoadSceneAsync("Robot");
        asy.allowSceneActivation = false;
        yield return asy;
    }

     void Trans()
    {
        Color color = nextgo.color;
        js++;
        // Every fifth frame, once value passes 2, go is shown and nextgo hidden.
        if (js % 5 == 0)
        {
            nextgo.color = color;
            if (value > 2)
            {
                go.gameObject.SetActive(true);
                nextgo.gameObject.SetActive(false);
            }

        }
    }
}
