/*
 * Blinks an Image by swapping between the first two sprites of obj every 15 frames while IsShow is
 * true. Start shows the first sprite and sets IsShow, so the blinking runs from the start.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointLayer : MonoBehaviour
{
    public Sprite[] obj;
    public bool IsShow;
    int js = 0;
    int jd = 0;

    // Use this for initialization
    void Start()
    {
        gameObject.GetComponent<Image>().sprite = obj[jd];
        IsShow = true;
    }


    // Update is called once per frame
    void Update()
    {
        if (IsShow)
        {
            js++;
            if (js == 15)
            {
                js = 0;
                if (jd == 0)
                {
                    jd = 1;
                }
                else
                {
                    jd = 0;
                }
                gameObject.GetComponent<Image>().sprite = obj[jd];
            }
        }
    }
}
