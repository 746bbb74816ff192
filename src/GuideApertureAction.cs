/*
 * Cycles the Image on this object through the first five sprites of obj, changing every fifth
 * frame, so one full loop takes 25 frames while IsShow is true.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuideApertureAction : MonoBehaviour
{

    public Sprite[] obj;
    public bool IsShow;

    bool state = true;
    int js;

    int indx;

    Vector3 originScale;
    // Use this for initialization
    void Start()
    {
        // Start forces IsShow on, overriding any value set in the Inspector.
        IsShow = true;
        state = true;
        originScale = transform.localScale;
    }

    void Update()
    {
        if (IsShow)
        {
            js++;
            // obj must hold at least five sprites, since indx reaches 4.
            if (js == 5)
            {
                js = 0;
                if (indx == 0)
                {
                    indx = 1;
                }
                else if (indx == 1)
                {
                    indx = 2;
                }
                else if (indx == 2)
                {
                    indx = 3;
                }
                else if (indx == 3)
                {
                    indx = 4;
                }
                else
                {
                    indx = 0;
                }
                gameObject.GetComponent<Image>().sprite = obj[indx];

            }
        }
    }
}
