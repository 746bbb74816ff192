/*
 * Animates this UI image while its parent Button is interactable and makes it fully transparent
 * otherwise. The counter js bounces between -4 and 52 in steps of 4, reversing each time it passes
 * 50 or drops below 0. Mode 1 uses js as a z rotation in degrees; any other mode uses it to grow
 * the scale. OnEnable resets the counters so each activation starts the same motion.
 */
using UnityEngine;

public class NewAction : MonoBehaviour
{
    bool startDirection;
    int js;
    int wobbleJs;
    float pauseTime;
    public int mode = 1;
    float startScale = 1.44f;
    void Start()
    {

    }
    void OnEnable()
    {
        startDirection = false;
        js = 0;
        pauseTime = 0;
        wobbleJs = 0;
        transform.eulerAngles = new Vector3(0, 0, 25);
        startScale = 1.44f;
        // The parent must carry a Button and this object an Image.
        bool canOpen = transform.parent.gameObject.GetComponent<UnityEngine.UI.Button>().interactable;
        if (!canOpen)
        {
            GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 0);
            
        }
        else
        {
            GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 1);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
        bool canOpen = transform.parent.gameObject.GetComponent<UnityEngine.UI.Button>().interactable;
        if (!canOpen)
        {
            GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 0);

        }
        else
        {
            GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 1);

            if (mode == 1)
            {
                // Each reversal adds one to wobbleJs, so mode 1 swings through six reversals. It
                // then sits still for two pauses of about one second each before repeating.
                if (wobbleJs % 8 < 6)
                {
                    if (js > 50)
                    {
                        startDirection = true;
                        wobbleJs++;
                    }
                    else if (js < 0)
                    {
                        startDirection = false;
                        wobbleJs++;
                    }
                    if (startDirection)
                    {
                        js -= 4;
                    }
                    else if (!startDirection)
                    {
                        js += 4;
                    }
                    Vector3 angles = transform.eulerAngles;
                    angles.z = js;
                    transform.eulerAngles = angles;
                }
                else
                {
                    pauseTime += Time.deltaTime;
                    if (pauseTime > 1f)
                    {
                        // Subtracting one second keeps the leftover time for the next pause.
                        pauseTime--;
                        wobbleJs++;
                    }
                }
            }
            else
            {
                if (js > 50)
                {
                    startDirection = true;
                    wobbleJs++;
                }
                else if (js < 0)
                {
                    startDirection = false;
                    wobbleJs++;
                }
                if (startDirection)
                {
                    js -= 4;
                }
                else if (!startDirection)
                {
                    js += 4;
                }

                Vector3 scale = transform.localScale;
                // js / 100 * 2 adds at most 1.04, so around the base of 1.44 the scale runs from
                // about 1.36 at js -4 to 2.48 at js 52.
                scale.x = startScale + (js / 100f * 2);
                scale.y = startScale + (js / 100f * 2);
                transform.localScale = scale;
            }
        }
    }
}
