/*
 * A reward popup that shows one pending item and then adds it to the player's saved totals.
 * setItem stores the item id and count, sets the icon and count label, and keeps an optional
 * callback. addItem or IsCus only set flags, and Update acts on them on the next frame. GetItem
 * grants the item and closes the popup. GetItem1 grants the same way but leaves the popup open.
 * initBox makes sure touch.box is loaded and then picks a random type from 0 to 5.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ChestView1Layer : MonoBehaviour
{
    public bool IsShow = false;
    public int type;
    public Text introduction;
    public Text moneyCount;
    public Button get;
    public Button get2;
    public Button close;
    public Image porps;
    public GameObject obj;

    public Sprite star;
    public Image ShanStar;


    public Sprite[] spriteList;

    public Image[] starList;


    private TouchTest touch;
    private ClickBtnResult click;
    /// <summary>
    /// Seeded from DateTime.Now.Ticks cast to int, so only the low 32 bits of the tick count are
    /// used.
    /// </summary>
    private System.Random r;
    /// <summary>
    /// Set by setItem and run by every CloseNode until the next setItem replaces it. A setItem call
    /// without an action sets it to null.
    /// </summary>
    System.Action actionGuild;
    /// <summary>
    /// m_itemId and m_num hold the grant that setItem prepared, and Update passes them to GetItem
    /// or GetItem1.
    /// </summary>
    private int m_itemId = 0;
    private int m_num = 0;
    private bool isStartAddItem = false;
    
    /// <summary>
    /// A public trigger: once set to true, the next Update clears it and grants the pending item
    /// through GetItem1.
    /// </summary>
    public bool IsCus = false;
    private int initData1;
    void Start()
    {
        r = new System.Random((int)System.DateTime.Now.Ticks);
        // The get button closes the popup without granting anything.
        this.get.onClick.AddListener(delegate
        {
             CloseNode();
        });

        // Calls js002.showVideo and then closes, again without granting here.
        this.get2.onClick.AddListener(delegate
        {
            js002.showVideo();
            CloseNode();
        });

        this.close.onClick.AddListener(delegate
        {
            CloseNode();
            // After closing, the guide moves on only when it is at step 13.
            int ts = touch.newGuideObj.getNewGuideSteps();
            if (ts == 13)
            {
                touch.newGuideObj.nextGuide();
            }
        });

    }



    void OnEnable()
    {
        r = new System.Random((int)System.DateTime.Now.Ticks);
        int seed = r.Next(1, 100);
        UnityEngine.Debug.Log("是否显示视频的随机值:" + seed);

        // Needs an object named "Canvas" with a TouchTest and a child "Btn" with a ClickBtnResult;
        // otherwise GetComponent is called on null and throws.
        touch = GameObject.Find("Canvas").GetComponent<TouchTest>();
        click = touch.gameObject.transform.Find("Btn").GetComponent<ClickBtnResult>();
    }

    /// <summary>
    /// 在别的中 初始化 data
    /// </summary>
    public void CallData()
    {
        touch = GameObject.Find("Canvas").GetComponent<TouchTest>();
        click = touch.gameObject.transform.Find("Btn").GetComponent<ClickBtnResult>();
    }

    public void initBox()
    {
        CallData();
        // If this first attempt yields null, BoxAward.json is read from StreamingAssets and
        // initData runs in the callback, so type is set later rather than before initBox returns.
        touch.box = touch.loadJsonShow.LoadJsonFromFileBox(string.Empty);
        if (touch.box == null)
        {
            touch.TextFileRead.LoadFileByStreamingAssets("BoxAward.json", FileType.String, (p) =>
            {
                UnityEngine.Debug.Log("BoxAward:" + (p as string));
                touch.box = touch.loadJsonShow.LoadJsonFromFileBox(p as string);
                initData();
            });
        }
        else
        {
            initData();
        }
    }

    public void initData()
    {
        // Random.Next excludes its upper bound, so type falls between 0 and 5.
        type = touch.random.Next(0, 6);
        UnityEngine.Debug.Log("initData" + type);
        touch.StopRun();
    }
    /// <summary>
    /// Same as initData, but the caller chooses the type instead of a random one.
    /// </summary>
    public void initData2(int _type)
    {
        this.type = _type;

        touch.StopRun();
    }


    void GetItem(int itemId, int num)
    {
        // touch is looked up again here so a grant still works if OnEnable and CallData have not
        // run yet.
        if (touch == null)
        {
            touch = GameObject.Find("Canvas").GetComponent<TouchTest>();
            click = touch.gameObject.transform.Find("Btn").GetComponent<ClickBtnResult>();
        }

        touch.ShowChest(false);
        UnityEngine.Debug.Log("GetItem：propsType=" + itemId + ";propsCount=" + num);
        // Ids 101 and 103 to 107 add num to a saved total and refresh its label; 108 is handled
        // differently below. Any other id grants nothing, but the popup is still hidden and
        // closed.
        if (itemId.Equals(101)) //钻石
        {
            touch.load.jewelCount = touch.load.jewelCount + num;
            touch.load.saveDataInt("jewelCount", touch.load.jewelCount);
            touch.JewelRefresh();
        }
        else if (itemId.Equals(103)) // 金
        {
            touch.load.maxValue = touch.load.maxValue + num;
            touch.load.saveData("maxValue", (float)touch.load.maxValue);
            // A zero or negative total shows "0". For example, a total of 0 plus num −5 gives −5
            // and shows "0".
            if(touch.load.maxValue <= 0)
            {
                touch.maxLabel.text = "0";
            }else
            {
                touch.maxLabel.text = ToolTest.HumanReadableFilesize(touch.load.maxValue);
            }
        }
        else if (itemId.Equals(104)) // 自动辅助 选择球
        {
            touch.load.greenCount = touch.load.greenCount + num;
            touch.load.saveDataInt("greenCount", touch.load.greenCount);
            click.dianText.text = "x " + touch.load.greenCount;
        }

        else if (itemId.Equals(105)) // 山竹炸弹
        {
            touch.load.gunCount = touch.load.gunCount + num;
            touch.load.saveDataInt("gunCount", touch.load.gunCount);

            click.gunText.text = "x " + touch.load.gunCount;
        }
        else if (itemId.Equals(106)) // 红色炸弹
        {
            touch.load.redCount = touch.load.redCount + num;
            touch.load.saveDataInt("redCount", touch.load.redCount);
            click.redText.text = "x " + touch.load.redCount;
        }
        else if (itemId.Equals(107)) // 橘猫球
        {
            touch.load.catDoubleTime = touch.load.catDoubleTime + num;
            // This total is written straight to PlayerPrefs rather than through
            // touch.load.saveDataInt.
            PlayerPrefs.SetInt("catDoubleTime", touch.load.catDoubleTime);
            click.doubleText.text = "x " + touch.load.catDoubleTime;
        }
        else if (itemId.Equals(108))
        {
            // Sets perpetualBei to 10 whatever num is.
            PlayerPrefs.SetInt("perpetualBei", 10);
                touch.PerpetualBeiNum();
        }
        touch.ShowChest(false);
        CloseNode();
    }

    /// <summary>
    /// Grants with the same id rules as GetItem but does not look up touch, hide the chest or call
    /// CloseNode, so the popup stays open and actionGuild does not run.
    /// </summary>
    void GetItem1(int itemId, int num)
    {
        UnityEngine.Debug.Log("GetItem：propsType=" + itemId + ";propsCount=" + num);
        if (itemId.Equals(101)) //钻石
        {
            touch.load.jewelCount = touch.load.jewelCount + num;
            touch.load.saveDataInt("jewelCount", touch.load.jewelCount);
            touch.JewelRefresh();
        }
        else if (itemId.Equals(103)) // 金
        {
            touch.load.maxValue = touch.load.maxValue + num;
            touch.load.saveData("maxValue", (float)touch.load.maxValue);
            if (touch.load.maxValue <= 0)
            {
                touch.maxLabel.text = "0";
            }
            else
            {
                touch.maxLabel.text = ToolTest.HumanReadableFilesize(touch.load.maxValue);
            }
        }
        else if (itemId.Equals(104)) // 自动辅助 选择球
        {
            touch.load.greenCount = touch.load.greenCount + num;
            touch.load.saveDataInt("greenCount", touch.load.greenCount);
            click.dianText.text = "x " + touch.load.greenCount;
        }

        else if (itemId.Equals(105)) // 山竹炸弹
        {
            touch.load.gunCount = touch.load.gunCount + num;
            touch.load.saveDataInt("gunCount", touch.load.gunCount);
            click.gunText.text = "x " + touch.load.gunCount;
        }
        else if (itemId.Equals(106)) // 红色炸弹
        {
            touch.load.redCount = touch.load.redCount + num;
            touch.load.saveDataInt("redCount", touch.load.redCount);
            click.redText.text = "x " + touch.load.redCount;
        }
        else if (itemId.Equals(107)) // 橘猫球
        {
            touch.load.catDoubleTime = touch.load.catDoubleTime + num;
            PlayerPrefs.SetInt("catDoubleTime", touch.load.catDoubleTime);
            click.doubleText.text = "x " + touch.load.catDoubleTime;
        }
        else if (itemId.Equals(108))
        {
            PlayerPrefs.SetInt("perpetualBei", 10);
            touch.PerpetualBeiNum();
        }
    
    }


    /// <summary>
    /// Only prepares the grant; nothing is added until addItem or IsCus triggers Update.
    /// </summary>
    public void setItem(int itemId, int num ,System.Action action =null)
    {
        m_itemId = itemId;
        m_num = num;
        UnityEngine.Debug.Log("GetItem：propsType=" + itemId + ";propsCount=" + num);
        // Ids 101 and 103 to 107 map to spriteList indexes 5, 4, 1, 0, 2 and 3, so spriteList
        // needs at least six entries. For id 108 or an unknown id the previous sprite stays.
        if (itemId == 101)
        {
            porps.sprite = spriteList[5];
        }
        else if (itemId == 103) //金
        {
            porps.sprite = spriteList[4];
        }
        else if (itemId == 104) // 自动辅助 选择球
        {
            js002.logEvent("skill2_get");
            porps.sprite = spriteList[1];
        }

        else if (itemId == 105) // 山竹炸弹
        {
            js002.logEvent("skill1_get");
            porps.sprite = spriteList[0];
        }
        else if (itemId == 106) // 红色炸弹
        {
            js002.logEvent("skill3_get");
            porps.sprite = spriteList[2];
        }
        else if (itemId == 107) // 橘猫球
        {
            js002.logEvent("skill4_get");
            porps.sprite = spriteList[3];
        }
      

        // Concatenating with an empty string turns num into its decimal text, e.g. 50 becomes
        // "50".
        moneyCount.text = string.Empty + num;
        actionGuild = action;
    }

    public void addItem()
    {
        isStartAddItem = true;
    }

    /// <summary>
    /// Closes without granting, yet CloseNode still runs the stored callback.
    /// </summary>
    public void addItemFailed()
    {
        
        touch.ShowChest(false);
        CloseNode();
    }

    /// 关闭按钮
    void CloseNode()
    {
        obj.SetActive(false);
        // Resumes what initData paused with touch.StopRun.
        touch.GoonRun();
        //新手
        if (actionGuild != null)
        {
            actionGuild();
        }
    }

	// Update is called once per frame
	void Update () {
	    // Each flag is cleared before the grant, so one trigger grants once. If both flags are set
	    // in the same frame, the item is granted twice.
	    if (isStartAddItem)
	    {
	        isStartAddItem = false;
	        GetItem(m_itemId, m_num);
	    }
        
	    if (IsCus)
	    {
	        IsCus = false;
	        GetItem1(m_itemId, m_num);
	    }
	}
}
