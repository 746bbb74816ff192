/*
 * Animates a tutorial hand around its starting local position, with the motion chosen by modeVlue.
 * Mode 1 swaps through five sprites and bobs the hand vertically; mode 2 moves it back and forth
 * without changing its sprite. Offsets are added to the position recorded in Start, and z is set
 * to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuideHandAction : MonoBehaviour
{

    public Sprite[] obj;
    public bool IsShow;


    int indx;
    bool upDownMoveState = false;

    float upDownJs = 0;
    bool leftrightMoveState = false;
    float leftrightJs = 0;

    public int modeVlue;

    Vector3 origin;
    int js = 0;
    // Use this for initialization
    void Start()
    {
        // Shows obj[0] at start, since indx defaults to 0; obj must not be empty.
        gameObject.GetComponent<Image>().sprite = obj[indx];
        IsShow = true;
        origin = transform.localPosition;
    }

    void Update()
    {
        if (IsShow)
        {

            // Any modeVlue other than 1 or 2 leaves the hand still.
            if (modeVlue == 1)
            {
                js++;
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

                // The offset steps 0.5 per frame and turns at 15 and at -5, so the hand bobs over
                // 20 units in an 80-frame cycle.
                if (upDownJs >= 15)
                {
                    upDownMoveState = true;
                };
                if (upDownJs <= -5)
                {
                    upDownMoveState = false;
                }

                if (upDownMoveState)
                {
                    upDownJs = upDownJs - 0.5f;
                }
                else
                {
                    upDownJs = upDownJs + 0.5f;
                }



                transform.localPosition = new Vector3(origin.x, origin.y + upDownJs, 0);
            }
            else if (modeVlue == 2)
            {
                // The strict comparisons with a step of 3 let the offset overshoot to 63 and -63
                // before it turns.
                if (upDownJs > 60)
                {
                    upDownMoveState = true;
                };
                if (upDownJs < -60)
                {
                    upDownMoveState = false;
                }

                if (upDownMoveState)
                {
                    upDownJs = upDownJs - 3f;
                }
                else
                {
                    upDownJs = upDownJs + 3f;
                }

                if (leftrightJs > 60)
                {
                    leftrightMoveState = true;
                };
                if (leftrightJs < -60)
                {
                    leftrightMoveState = false;
                }

                // Both offsets start at 0 and share the same step and thresholds, so they stay
                // equal and the hand moves along a diagonal.
                if (leftrightMoveState)
                {
                    leftrightJs = leftrightJs - 3f;

                }
                else
                {
                    leftrightJs = leftrightJs + 3f;
                }

                transform.localPosition = new Vector3(origin.x + leftrightJs, origin.y + upDownJs, 0);
            }
        }
    }
}
