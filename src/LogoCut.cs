/*
 * Hides the start button, then counts frames and loads scene index 1 on the 150th, about 2.5 s at
 * 60 fps.
 */
using UnityEngine;
using UnityEngine.UI;

public class LogoCut : MonoBehaviour
{
    public GameObject btnStart;
    int time = 0;
    void Start()
    {
        btnStart.SetActive(false);
     
    }

    void Update()
    {
        time++;
        if (time == 150)
        {
            Application.LoadLevel(1);
        }

    }

}
