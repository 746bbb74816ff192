/*
 * Runs a prize wheel whose remaining spins are kept in PlayerPrefs under rotoCount. The stop
 * button toggles: the first press starts free spinning, and the second spends a spin, fixes a
 * weighted target angle and starts a slowing run. Update halts the wheel on that angle and calls
 * wardSuc to grant the slot's reward. The tutorial step from the Canvas TouchTest gates the close
 * button and is advanced at steps 8, 9 and 10.
 */
using UnityEngine;
using UnityEngine.UI;

public class RotaLayer : MonoBehaviour
{
    public GameObject rota;
    public Button stop;
    public Image stop1;
    public Button close;
    public Sprite[] obj;
    private bool isrun;
    private int rotoCount;
    private Vector3 getAngles;
    /// <summary>
    /// Centres of eight 45-degree slots. wardSuc reads rewards by the same 45-degree bands, so 22
    /// gives the under-45 reward and 337 the empty one.
    /// </summary>
    private int[] itemAngles = new int[] { 22, 67, 112, 157, 202, 247, 292, 337 };
    /// <summary>
    /// Together with isrun this encodes three states: idle (isrun false, isStop true), free
    /// spinning (true, true) and slowing to the target (false, false).
    /// </summary>
    private bool isStop = true;

    TouchTest touch;
    ClickBtnResult click;
    public Text Count;

    private int js = 0;
    //获取随机数
    System.Random r;


    // Use this for initialization
    void Start()
    {
        touch = GameObject.Find("Canvas").GetComponent<TouchTest>();
        click = touch.gameObject.transform.Find("Btn").GetComponent<ClickBtnResult>();

        // A missing key reads as 0, so a player starts with no spins until something stores a
        // count.
        rotoCount = PlayerPrefs.GetInt("rotoCount");
        Count.text = "Remaining times : " + rotoCount.ToString();

        r = new System.Random((int)System.DateTime.Now.Ticks);

        stop.onClick.AddListener(delegate ()
        {
            // With no spins left, a press only halts free spinning and resets the button sprite;
            // no spin is spent.
            if (rotoCount > 0)
            {
                int steps = touch.newGuideObj.getNewGuideSteps();

                if (!isrun && isStop)
                {
                    Debug.Log("开始");
                    if (steps == 8)
                    {
                        touch.newGuideObj.nextGuide();
                    }
                    stop1.sprite = obj[1];
                    stop1.SetNativeSize();
                    isrun = true;
                }
                else if (isrun && isStop)
                {
                    Debug.Log("停止");
                    saveRotoCount(rotoCount - 1);
                    getAngles = rota.transform.eulerAngles;
                    // While the tutorial is open the target is always slot 2 at 112 degrees, which
                    // wardSuc turns into item 105.
                    if (touch.newGuideObj.getNewGuideOpen())
                    {
                        getAngles.z = itemAngles[2];
                    }
                    else
                    {
                        getAngles.z = getAnglesValue();
                    }
                    // The wheel jumps straight to the target. The slowing run in Update then turns
                    // exactly one full circle and lands back on it.
                    rota.transform.eulerAngles = getAngles;
                    js = 0;
                    stop1.sprite = obj[0];
                    stop1.SetNativeSize();
                    isrun = false;
                    isStop = false;
                }

            }
            else {
                isrun = false;
                stop1.sprite = obj[0];
                stop1.SetNativeSize();

            }
        });
        close.onClick.AddListener(delegate ()
        {
            touch.GoonRun();
            int steps = touch.newGuideObj.getNewGuideSteps();
            // GoonRun has already been called by the time steps 8 and 9 keep the panel open. Step
            // 10 advances the tutorial before hiding it.
            if (steps == 8 || steps == 9)
            {
                return;
            }
            else if (steps == 10)
            {
                touch.newGuideObj.nextGuide();
            }
            gameObject.SetActive(false);
        });
    }

    /// <summary>
    /// Draws 1 to 100 and walks cumulative bands. This gives slot 7 and slot 0 20% each, slot 1
    /// 16%, slot 2 12%, slots 3 and 4 10% each, slot 5 7% and slot 6 5%. For example, a draw of 50
    /// falls in 41-56 and returns 67.
    /// </summary>
    int getAnglesValue()
    {
        int rand = r.Next(1, 101);
        int angle = 0;
        rand = rand > 100 ? 100 : rand;

        if (rand <= 20)
        {
            angle = itemAngles[7];
        }
        else if (rand <= 40)
        {
            angle = itemAngles[0];
        }
        else if (rand <= 56)
        {
            angle = itemAngles[1];
        }
        else if (rand <= 68)
        {
            angle = itemAngles[2];
        }
        else if (rand <= 78)
        {
            angle = itemAngles[3];
        }
        else if (rand <= 88)
        {
            angle = itemAngles[4];
        }
        else if (rand <= 95)
        {
            angle = itemAngles[5];
        }
        else if (rand <= 100)
        {
            angle = itemAngles[6];
        }

        return angle;
    }
    // Update is called once per frame
    void Update()
    {
        int steps = touch.newGuideObj.getNewGuideSteps();
        if (isrun)
        {
            Vector3 angles = rota.transform.eulerAngles;
            if (angles.z >= 360)
                angles.z = 0;
            angles.z = angles.z + 10;
            rota.transform.eulerAngles = angles;
        }
        else if (!isStop)
        {
            Vector3 angles = rota.transform.eulerAngles;
            // Steps of 10, 8, 6, 4, 2 and 1 degrees over 9, 12, 15, 12, 12 and 12 frames add
            // 90+96+90+48+24+12 = 360. After 72 frames the wheel is back on the target it started
            // from.
            if (js < 9)
            {
                angles.z += 10;
            }
            else if (js < 21)
            {
                angles.z += 8;
            }
            else if (js < 36)
            {
                angles.z += 6;
            }
            else if (js < 48)
            {
                angles.z += 4;
            }
            else if (js < 60)
            {
                angles.z += 2;
            }
            else if (js < 72)
            {
                angles.z += 1;
            }
            js++;
            if (angles.z >= 360)
            {
                angles.z = angles.z - 360;
            }
            // Rounding lets a float such as 111.9998 match the integer target. Setting isStop
            // leaves this branch, so the reward is granted once.
            if (Mathf.RoundToInt(angles.z) == getAngles.z)
            {
                isStop = true;
                wardSuc();
            }
            rota.transform.eulerAngles = angles;
        }
        // The close button is visible only from tutorial step 10 on, and this is rechecked every
        // frame.
        if (steps >= 10)
        {
            close.gameObject.SetActive(true);
        }
        else {
            close.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Grants the reward for the wheel's angle in 45-degree bands, shows it in the ChestGame3 panel
    /// under Canvas/Btn, saves the new total and refreshes its label. For example, 202 falls in
    /// 180-225 and adds one catDoubleTime. From 315 up the panel is hidden again and nothing is
    /// granted.
    /// </summary>
    public void wardSuc()
    {
        float angleZ = rota.transform.localEulerAngles.z;
        GameObject canvas = GameObject.Find("Canvas");
        GameObject btn = canvas.transform.Find("Btn").gameObject;
        GameObject chestGame3 = btn.transform.Find("ChestGame3").gameObject;
        chestGame3.SetActive(true);
        System.Action action = delegate ()
        {
        };
        int steps = touch.newGuideObj.getNewGuideSteps();
        if (steps == 9)
        {
            touch.newGuideObj.nextGuide();
        }
        Debug.Log("抽奖的角度=" + angleZ);
        if (angleZ < 45)
        {
            chestGame3.GetComponent<ChestView1Layer>().setItem(103, 3000, action);
            touch.load.maxValue += 3000;
            touch.load.saveData("maxValue", (float)touch.load.maxValue);
            touch.maxLabel.text = ToolTest.HumanReadableFilesize(touch.load.maxValue);
        }
        else if (angleZ < 90)
        {
            chestGame3.GetComponent<ChestView1Layer>().setItem(104, 1, action);
            touch.load.greenCount++;
            touch.load.saveDataInt("greenCount", touch.load.greenCount);
            click.dianText.text = "x " + touch.load.greenCount.ToString();
        }
        else if (angleZ < 135)
        {
            chestGame3.GetComponent<ChestView1Layer>().setItem(105, 1, action);
            touch.load.gunCount++;
            touch.load.saveDataInt("gunCount", touch.load.gunCount);
            click.gunText.text = "x " + touch.load.gunCount.ToString();
        }
        else if (angleZ < 180)
        {
            chestGame3.GetComponent<ChestView1Layer>().setItem(106, 1, action);
            touch.load.redCount++;
            touch.load.saveDataInt("redCount", touch.load.redCount);
            click.redText.text = "x " + touch.load.redCount.ToString();
        }
        else if (angleZ < 225)
        {
            chestGame3.GetComponent<ChestView1Layer>().setItem(107, 1, action);
            touch.load.catDoubleTime += 1;
            PlayerPrefs.SetInt("catDoubleTime", touch.load.catDoubleTime);
            click.doubleText.text = "x " + touch.load.catDoubleTime;
        }
        else if (angleZ < 270)
        {
            chestGame3.GetComponent<ChestView1Layer>().setItem(101, 20, action);
            touch.load.jewelCount += 20;
            touch.load.saveDataInt("jewelCount", touch.load.jewelCount);
            touch.JewelRefresh();
        }
        else if (angleZ < 315)
        {
            chestGame3.GetComponent<ChestView1Layer>().setItem(101, 50, action);
            touch.load.jewelCount += 50;
            touch.load.saveDataInt("jewelCount", touch.load.jewelCount);
            touch.JewelRefresh();
        }
        else if (angleZ < 360)
        {
            chestGame3.SetActive(false);
        }
    }
    //保存转盘活动次数
    public void saveRotoCount(int count)
    {
        // Counts above 999 are capped before being saved and shown.
        if (count > 999)
        {
            count = 999;
        }
        rotoCount = count;
        PlayerPrefs.SetInt("rotoCount", rotoCount);
        Count.text = "Remaining times : " + rotoCount.ToString();
    }
    //刷新转盘活动次数
    public void ShowCount()
    {
        // Rereads the saved count, so spins stored elsewhere under rotoCount show up in the label.
        rotoCount = PlayerPrefs.GetInt("rotoCount");
        Count.text = "Remaining times : " + rotoCount.ToString();
    }
}
