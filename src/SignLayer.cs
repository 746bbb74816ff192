/*
 * Runs a daily sign-in panel over a repeating 15-day reward cycle. Start compares today's date
 * with the date saved under "DataTime" to decide isSuc, which says whether today can still be
 * claimed, and then calls RunLogo. RunLogo reads the stored day index and balances, loads the
 * reward table from Sigin.json and, in the load callback, builds the 15 grid cells through AddSign
 * and Item and fills the reward preview through ShowData. Pressing Claim runs GetProps, which
 * grants the reward by its type, advances "signDay" and saves today's date. Update keeps Claim and
 * Close in step with isSuc and the new-guide step every frame.
 */
using UnityEngine;
using LitJson;
using System;
using UnityEngine.UI;

public class SignLayer : MonoBehaviour {

    public Text moneyText;//金币数
    public Text jewelText;//钻石数
    public GameObject centerUI;//中间物体
    public Image nowDay;
    public Text PropCount;
    public Text nowDayCount;
    public Button Claim;
    public Button Close;

    public Sprite[] TypeList1;
    public Sprite[] TypeList2;
    public Sprite[] TypeList3;
    public Sprite[] TypeList4;

    public GameObject item;//礼物
    public GameObject obj;

    private TouchTest touch;
    private ClickBtnResult click;

    /// <summary>
    /// Day index 0-14 read from "signDay"; it points at the cell that is claimable next.
    /// </summary>
    private int sign;
    /// <summary>
    /// pCount and pType are set only by ShowData and read by GetProps, so a claim before the JSON
    /// callback has run would use 0 for both.
    /// </summary>
    private int pCount;
    private int pType;
    private float money;
    private int jewel;

    /// <summary>
    /// The 15 cell positions form 3 rows of 5, with x running -240 to 240 in steps of 120 and one y
    /// per row; index i sits at row i/5 and column i%5, so index 7 maps to (0, 165.1).
    /// </summary>
    private float[] inx = new float[15] { -240, -120, 0, 120, 240, -240, -120, 0, 120, 240, -240, -120, 0, 120, 240, };
    private float[] iny = new float[15] { 334.4f, 334.4f, 334.4f, 334.4f, 334.4f, 165.1f, 165.1f, 165.1f, 165.1f, 165.1f, -9.9f, -9.9f, -9.9f, -9.9f, -9.9f, };

    private GameSignTest poba;

    public GameObject sStar;

    string data;
    /// <summary>
    /// Stays false unless Start finds no saved date or a strictly later date than the saved one.
    /// </summary>
    bool isSuc;

    private void Start()
    {
        touch = GameObject.Find("Canvas").GetComponent<TouchTest>();
        click = touch.gameObject.transform.Find("Btn").GetComponent<ClickBtnResult>();
        // The invariant culture keeps the "yyyy:MM:dd" string splittable on ':' into three
        // integers, both here and when it is read back from PlayerPrefs.
        data = DateTime.Now.ToString("yyyy:MM:dd", System.Globalization.CultureInfo.InvariantCulture);
        string gData = PlayerPrefs.GetString("DataTime");
        // Claim disables itself before GetProps so a second click cannot grant the reward twice;
        // at guide step 17 the guide is moved on as well.
        Claim.onClick.AddListener(() =>
        {
            Claim.interactable = false;
            GetProps();
            int step = touch.newGuideObj.getNewGuideSteps();
            if (step == 17)
            {
                touch.newGuideObj.nextGuide();
            }
        });
        Close.onClick.AddListener(() =>
        {
            gameObject.SetActive(false);
            touch.GoonRun();
        });
        //是否第一次登陆
        if (gData.Equals(string.Empty))
        {
            // An empty saved date means no claim has ever happened, so the day index restarts at 0
            // and claiming is allowed.
            Debug.Log("没有签到 第一次登陆");
            SaveData(1, 0);
            isSuc = true;
        }
        else
        {
            // The date fields are compared in order: a later year wins, then a later month in the
            // same year, then a later day in the same month. An equal or earlier date, including a
            // clock set back, leaves isSuc false.
            string[] todayParts = data.Split(':');
            int todayYear = int.Parse(todayParts[0]);
            int todayMonth = int.Parse(todayParts[1]);
            int todayDay = int.Parse(todayParts[2]);

            string[] signedParts = gData.Split(':');
            int signedYear = int.Parse(signedParts[0]);
            int signedMonth = int.Parse(signedParts[1]);
            int signedDay = int.Parse(signedParts[2]);

            if (todayYear > signedYear)
            {
                isSuc = true;
            }
            else if (todayYear == signedYear)
            {
                if (todayMonth > signedMonth)
                {
                    isSuc = true;
                }
                else if (todayMonth == signedMonth)
                {
                    if (todayDay > signedDay)
                    {
                        isSuc = true;
                    }
                }
            }
        }
        // RunLogo comes last because its load callback reads isSuc.
        RunLogo();
    }

    private void RunLogo() {
        obj.SetActive(true);
        // GetData clamps negative stored values to 0 and returns floats, so the results are cast
        // back to int here.
        sign = (int)GetData(1);
        money = GetData(2);
        jewel =(int) GetData(3);

        moneyText.text = ToolTest.HumanReadableFilesize(money);
        jewelText.text = "" + jewel;

        // The load is asynchronous through the callback, so the cells, the star and the preview
        // only appear once it fires.
        FileManager manager = gameObject.AddComponent<FileManager>();
        manager.LoadFileByStreamingAssets("Sigin.json", FileType.String, delegate (object backValue) {
            print("pass :" + (string)backValue);
            poba = JsonUtility.FromJson<GameSignTest>((string)backValue);
            if (isSuc)
            {
                AddSign(sign);
                ShowData(sign);
            }
            else
            {
                // After a claim GetProps has already advanced sign, so the cell just claimed is
                // sign - 1, and 0 wraps back to 14. For example, after claiming index 3, sign is 4
                // and index 3 is shown as today.
                int lastSign = sign == 0 ? 14 : sign - 1;
                AddSign(lastSign);
                ShowData(lastSign);
            }
        });
        Debug.Log("签到状态:" + isSuc);
        // Update applies the same rule every frame; doing it here as well covers the first frame.
        if (!isSuc)
        {
            Claim.interactable = false;
            Close.interactable = true;
        }
    }

    private void Update()
    {
        if (!isSuc)
        {
            Claim.interactable = false;
            Close.interactable = true;
        }
        else
        {
            // While the day is claimable and the guide is at step 17 or earlier, Close stays
            // disabled so the guide must go through Claim.
            int step = touch.newGuideObj.getNewGuideSteps();
            if (step <= 17)
            {
                Close.interactable = false;
            }
            else
            {
                Close.interactable = true;
            }
        }
        
    }



    /// <summary>
    /// 添加签到logo
    /// </summary>
    /// <param name="type"></param>
    private void AddSign(int type) {
        // Cells below type get state 3, the cell at type gets state 1, and cells above it get
        // state 2. For type 4, indices 0-3 are 3, index 4 is 1 and indices 5-14 are 2.
        for (int i = 0; i < 15; i++)
        {
            if (type == i)
            {
                //正在签到
                Item(i,1);
            }
            else if(type < i)
            {
                Item(i,2);
            }
            else if (type > i)
            {
                Item(i, 3);
            }
        }
    }


    /// <summary>
    /// type 位置索引0-14
    /// value 状态 1当前签到天数 2默认 3完成签到天数
    /// </summary>
    /// <param name="type"></param>
    /// <param name="value"></param>
    private void Item(int type,int value) {
        // A new cell is instantiated under centerUI on every call.
        GameObject go = Instantiate(item);
        go.GetComponent<Transform>().SetParent(centerUI.GetComponent<Transform>(), false);
        go.transform.localPosition = new Vector3(inx[type], iny[type]);
        Image image = go.transform.Find("background").GetComponent<Image>();
        Text text = go.transform.Find("Text").GetComponent<Text>();
        // textrue is parsed as an index into the sprite arrays, so it must be numeric and in range
        // for TypeList1, TypeList2 and TypeList3. Sigin needs at least 15 entries, since indices
        // 0-14 are read.
        int icon = int.Parse(poba.Sigin[type].textrue);
        string textName = poba.Sigin[type].name;
        if (value == 1)
        {
            image.sprite = TypeList3[icon];
            text.text = "Today";
            sStar.SetActive(true);
            // The star is placed 35 right of and 30 below the current cell.
            sStar.transform.localPosition = new Vector3(inx[type] + 35, iny[type] - 30,go.transform.position.z);
        }
        else if (value == 2)
        {
            image.sprite = TypeList1[icon];
            text.text = textName;
        }
        else if (value == 3)
        {
            image.sprite = TypeList2[icon];
            text.text = textName;
        }
        image.SetNativeSize();
    }

    /// <summary>
    /// TypeList4 gives the large preview sprite, and propsCount and propsType are parsed to ints
    /// here for GetProps.
    /// </summary>
    private void ShowData(int type) {
        //图片 字体 数量
        int icon = int.Parse(poba.Sigin[type].textrue);
        pCount = int.Parse(poba.Sigin[type].propsCount);
        pType = int.Parse(poba.Sigin[type].propsType);
        string textName = poba.Sigin[type].name;
        nowDay.sprite = TypeList4[icon];
        nowDay.SetNativeSize();
        PropCount.text = "" + pCount;
        nowDayCount.text = textName;
    }


    private void GetProps() {
        // The chest reward popup under Canvas/Btn is shown for every reward type. Only the types
        // with a branch below change a counter and its label.
        touch.IsShowNew = false;
        touch.GoonRun();
        GameObject canvasObj = GameObject.Find("Canvas");
        GameObject btnObj = canvasObj.transform.Find("Btn").gameObject;
        GameObject chestObj = btnObj.transform.Find("ChestGame3").gameObject;
        chestObj.SetActive(true);
        chestObj.GetComponent<ChestView1Layer>().setItem(pType, pCount, null);

        //道具分类 101钻石 102无尽模式 103最大值 104金币怪 105枪 106红包怪 107副本点击 108副本1 109副本2 110指间遥控
        if (pType.Equals(101))
        {
            touch.load.jewelCount += pCount;
            touch.load.saveDataInt("jewelCount", touch.load.jewelCount);
            touch.JewelRefresh();
        }
        else if (pType.Equals(103))
        {
            // Type 103 adds to maxValue, which is saved as a float; a non-positive total is shown
            // as "0", and any other total is shortened through HumanReadableFilesize.
            touch.load.maxValue += pCount;
            touch.load.saveData("maxValue", (float)touch.load.maxValue);
            if (touch.load.maxValue <= 0)
            {
                touch.maxLabel.text = "0";
            }
            else { 
            touch.maxLabel.text = ToolTest.HumanReadableFilesize(touch.load.maxValue);
            }
        }
        else if (pType.Equals(104))
        {
            touch.load.greenCount += pCount;
            touch.load.saveDataInt("greenCount", touch.load.greenCount);
            click.dianText.text = "x "+touch.load.greenCount+"";
        }
        else if (pType.Equals(105))
        {
            touch.load.gunCount += pCount;
            touch.load.saveDataInt("gunCount", touch.load.gunCount);
            click.gunText.text = "x "+touch.load.gunCount+"";
        }
        else if (pType.Equals(106))
        {
            touch.load.redCount += pCount;
            touch.load.saveDataInt("redCount", touch.load.redCount);
            click.redText.text = "x "+touch.load.redCount+"";
        }
        else if (pType.Equals(107))
        {
            touch.load.catDoubleTime += pCount;
            // Type 107 is written straight to PlayerPrefs instead of through the load helpers used
            // by the other types.
            PlayerPrefs.SetInt("catDoubleTime", touch.load.catDoubleTime);
            click.doubleText.text = "x "+touch.load.catDoubleTime;
        }
        else if (pType.Equals(108))
        {
            // Type 108 sets the value to 10 rather than adding pCount.
            PlayerPrefs.SetInt("perpetualBei",10);
            touch.PerpetualBeiNum();
        }

        // The day index advances by one and wraps from 14 to 0, for example 5 becomes 6 and 14
        // becomes 0.
        if (sign == 14) {
            SaveData(1, 0);
        } else
        {
            SaveData(1, sign + 1);
        }
        
        // Saving today's date means a later Start on the same date finds no strictly later date
        // and keeps isSuc false.
        PlayerPrefs.SetString("DataTime", data);
        gameObject.SetActive(false);
    }



    /// <summary>
    /// 获取数据 type 1当前签到次数 2金币 3钻石
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private float GetData(int type) {
        // Type 1 reads "signDay", type 2 reads "maxValue" as a float and type 3 reads
        // "jewelCount". Missing keys give PlayerPrefs' default of 0, negatives are clamped to 0
        // and any other type returns 0.
        if (type == 1)
        {
            float fvalue = PlayerPrefs.GetInt("signDay");
            if (fvalue < 0) {
                fvalue = 0;
            }
            return fvalue;
        }
        else if (type == 2)
        {
            float fvalue = PlayerPrefs.GetFloat("maxValue");
            if (fvalue < 0)
            {
                fvalue = 0;
            }
            return fvalue;
        }
        else if (type == 3)
        {
            float fvalue = PlayerPrefs.GetInt("jewelCount");
            if (fvalue < 0)
            {
                fvalue = 0;
            }
            return fvalue;
        }
        return 0;
    }

    /// <summary>
    /// 保存数据 type 1当前签到次数 2金币 3钻石
    /// </summary>
    /// <param name="type"></param>
    private void SaveData(int type,float value) {
        // Types 1 and 3 truncate value to int; any other type saves nothing.
        if (type == 1)
        {
            PlayerPrefs.SetInt("signDay",(int)value);
        }
        else if (type == 2)
        {
            PlayerPrefs.SetFloat("maxValue", value);
        }
        else if (type == 3)
        {
            PlayerPrefs.SetInt("jewelCount", (int)value);
        }
    }


}


/// <summary>
/// These are the JsonUtility shapes for Sigin.json, so field names must match the JSON keys; all
/// fields are strings and are parsed to int where they are used.
/// </summary>
[System.Serializable]
public class GameSignTest
{
    public GameSingn[] Sigin;
}
[System.Serializable]
public class GameSingn
{
    public string Id;
    public string name;
    public string propsType;
    public string propsCount;
    public string textrue;
}
