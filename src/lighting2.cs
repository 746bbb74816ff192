/*
 * Swings two fans of three spotlights in mirror image on a repeating frame cycle. Start finds the
 * six child lights by name. Each Update counts frames in js and, at two points of every
 * spotlightTime cycle, resets the angles and sets a direction. After that, each frame steps all
 * six angles until the lead light reaches 55 or 0 degrees. An upLightState of 0, set through
 * setlv, switches the effect off, and isState pauses it entirely.
 */
using UnityEngine;

public class lighting2 : MonoBehaviour
{
    public GameObject lightLeft;
    public GameObject lightRight;
    /// <summary>
    /// Frames per full out-and-back cycle; with the default 250, swings start at frames 10 and 135
    /// of each cycle.
    /// </summary>
    public int spotlightTime = 250;
    /// <summary>
    /// Degrees per frame for the lead lights. The second and third lights move 10% and 20% faster,
    /// so the fan spreads as it swings.
    /// </summary>
    public float spotlightSpeed = 2;
    public bool isState = true;
    public int upLightState = 0;

    private GameObject lightLeft1;
    private GameObject lightLeft2;
    private GameObject lightLeft3;
    private GameObject lightRight1;
    private GameObject lightRight2;
    private GameObject lightRight3;


    private int js = 0;
    /// <summary>
    /// 0 is idle, 1 swings the left lights up from 0 to 55 and 2 swings them back, with the right
    /// lights mirrored.
    /// </summary>
    private int spotlightDirection;
    private float angLeft1;
    private float angLeft2;
    private float angLeft3;
    private float angRight1;
    private float angRight2;
    private float angRight3;


    // Use this for initialization
    void Start()
    {
        lightLeft1 = lightLeft.transform.Find("lighting21").gameObject;
        lightLeft2 = lightLeft.transform.Find("lighting22").gameObject;
        lightLeft3 = lightLeft.transform.Find("lighting23").gameObject;
        lightRight1 = lightRight.transform.Find("lighting26").gameObject;
        lightRight2 = lightRight.transform.Find("lighting25").gameObject;
        lightRight3 = lightRight.transform.Find("lighting24").gameObject;
    }

    //参数:设置灯光强度
    public void setlv(int lv)
    {
        // Values outside 0 to 3 leave upLightState unchanged; Update only treats 0 differently.
        if (lv == 0)
        {
            upLightState = 0;
        }
        else if (lv == 1)
        {
            upLightState = 1;
        }
        else if (lv == 2)
        {
            upLightState = 2;
        }
        else if (lv == 3)
        {
            upLightState = 3;
        }
    }


    // Update is called once per frame
    void Update()
    {

        js++;
        if (isState)
        {
            // Holding js at 0 keeps both triggers from firing and restarts the cycle once a level
            // is set, with the first swing 10 frames later. A swing already under way still
            // finishes, since the movement below ignores the level.
            if (upLightState == 0)
                js = 0;
            if (js % spotlightTime == 10)
            {
                if (upLightState == 0)
                {

                }
                else
                {
                    spotlightDirection = 1;
                    angLeft1 = 0;
                    angLeft2 = 0;
                    angLeft3 = 0;
                    angRight1 = 0;
                    angRight2 = 0;
                    angRight3 = 0;

                }
            }
            else if (js % spotlightTime == spotlightTime / 2 + 10)
            {
                if (upLightState == 0)
                {
                }
                else
                {
                    // The return starts from fixed end values of 55, 60.5 and 66, mirrored on the
                    // right. With speed 2 the outward swing stops after 28 frames at 56, 61.6 and
                    // 67.2, so the fan snaps slightly back.
                    spotlightDirection = 2;
                    angLeft1 = 55;
                    angLeft2 = 55 + 5.5f;
                    angLeft3 = 55 + 6.0f + 5.0f;
                    angRight1 = -55;
                    angRight2 = -(55 + 5.5f);
                    angRight3 = -(55 + 6.0f + 5.0f);
                }
            }


            if (spotlightDirection == 1)
            {
                angLeft1 = angLeft1 + spotlightSpeed;
                angLeft2 = angLeft2 + spotlightSpeed + spotlightSpeed * 0.1f;
                angLeft3 = angLeft3 + spotlightSpeed + spotlightSpeed * 0.2f;
                angRight1 = angRight1 - spotlightSpeed;
                angRight2 = angRight2 - spotlightSpeed - spotlightSpeed * 0.1f;
                angRight3 = angRight3 - spotlightSpeed - spotlightSpeed * 0.2f;
                lightLeft1.transform.eulerAngles = new Vector3(0, 0, angLeft1);
                lightLeft2.transform.eulerAngles = new Vector3(0, 0, angLeft2);
                lightLeft3.transform.eulerAngles = new Vector3(0, 0, angLeft3);
                lightRight1.transform.eulerAngles = new Vector3(0, 0, angRight1);
                lightRight2.transform.eulerAngles = new Vector3(0, 0, angRight2);
                lightRight3.transform.eulerAngles = new Vector3(0, 0, angRight3);
                // Only the lead left light decides the stop; the other five halt on the same frame
                // wherever they are.
                if (angLeft1 >= 55)
                    spotlightDirection = 0;
            }
            else if (spotlightDirection == 2)
            {
                angLeft1 = angLeft1 - spotlightSpeed;
                angLeft2 = angLeft2 - spotlightSpeed - spotlightSpeed * 0.1f;
                angLeft3 = angLeft3 - spotlightSpeed - spotlightSpeed * 0.2f;
                angRight1 = angRight1 + spotlightSpeed;
                angRight2 = angRight2 + spotlightSpeed + spotlightSpeed * 0.1f;
                angRight3 = angRight3 + spotlightSpeed + spotlightSpeed * 0.2f;
                lightLeft1.transform.eulerAngles = new Vector3(0, 0, angLeft1);
                lightLeft2.transform.eulerAngles = new Vector3(0, 0, angLeft2);
                lightLeft3.transform.eulerAngles = new Vector3(0, 0, angLeft3);
                lightRight1.transform.eulerAngles = new Vector3(0, 0, angRight1);
                lightRight2.transform.eulerAngles = new Vector3(0, 0, angRight2);
                lightRight3.transform.eulerAngles = new Vector3(0, 0, angRight3);
                if (angLeft1 <= 0)
                    spotlightDirection = 0;

            }
        }
    }
}
