/*
 * A reward popup whose reward comes from one entry of BoxAward.json. initBox finds touch and click
 * and loads the file, and its callback calls initData. initData parses the entry's type, count and
 * texture index, shows them and pauses play. GetMoney grants the reward using the same item-id
 * rules as ChestView1Layer. GetMoneyFailed closes without granting. CloseNode hides the popup and
 * resumes play, with no callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChestViewLayer : MonoBehaviour
{
    public bool IsShow = false;
    private int m_type;
    public Text introduction;
    public Text moneyCount;
    public Button get;

    public Button close;

    public Image porps;
    public GameObject obj;


    public Sprite[] spriteList;
    
    private TouchTest touch;
    private ClickBtnResult click;

    private string _introduction = "观看视频可获取收益<美元";

    private int _moneyCount = 1000;


    void Start()
    {
        // Clicking get only calls js002.showVideoGetItem; a grant happens only when GetMoney is
        // called.
        this.get.onClick.AddListener(delegate
        {
            js002.showVideoGetItem();
        });

        this.close.onClick.AddListener(delegate
        {
            
            CloseNode();
        });

    }

    public void initBox(int type)
    {
        touch = GameObject.Find("Canvas").GetComponent<TouchTest>();
        click = touch.gameObject.transform.Find("Btn").GetComponent<ClickBtnResult>();
        touch.box = touch.loadJsonShow.LoadJsonFromFileBox(string.Empty);
        // Unlike ChestView1Layer.initBox, the file is always loaded, and initData runs only in the
        // load callback.
        touch.TextFileRead.LoadFileByStreamingAssets("BoxAward.json", FileType.String, (p) =>
        {
            touch.box = touch.loadJsonShow.LoadJsonFromFileBox(p as string);
            initData(type);
        });
    }

    /// <summary>
    /// Set by initData from the chosen entry's strings. int.Parse throws if any of them is not an
    /// integer.
    /// </summary>
    int propsType;
    int propsCount;
    int textureId;

    public void initData(int type)
    {
        m_type = type;
         
        // type must be a valid index into touch.box.BoxAward.
        propsType = int.Parse(touch.box.BoxAward[type].propsType);
        propsCount = int.Parse(touch.box.BoxAward[type].propsCount);
        textureId = int.Parse(touch.box.BoxAward[type].textrue);
        moneyCount.text = propsCount.ToString();

       

        // The textrue value is used directly as a spriteList index, so it must be within that
        // array.
        porps.sprite = spriteList[textureId];
        touch.StopRun();
    }

    /// <summary>
    /// 点击get 失败
    /// </summary>
    public void GetMoneyFailed()
    {
        touch.ShowChest(false);
        CloseNode();
    }

    /// <summary>
    /// Uses the values from the last initData. Type 108 sets perpetualBei to 10 and ignores
    /// propsCount, and an unknown type grants nothing but still closes.
    /// </summary>
    public void GetMoney()
    {
        if (propsType.Equals(101)) //钻石
        {
            touch.load.jewelCount = touch.load.jewelCount + propsCount;
            touch.load.saveDataInt("jewelCount", touch.load.jewelCount);
            touch.JewelRefresh();
        }
        else if (propsType.Equals(103)) // 金缸
        {
            touch.load.maxValue = touch.load.maxValue + propsCount;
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
        else if (propsType.Equals(104)) // 自动辅助 选择球
        {
            touch.load.greenCount = touch.load.greenCount + propsCount;
            touch.load.saveDataInt("greenCount", touch.load.greenCount);
            click.dianText.text = "x " + touch.load.greenCount;
        }

        else if (propsType.Equals(105)) // 山竹炸弹
        {
            touch.load.gunCount = touch.load.gunCount + propsCount;
            touch.load.saveDataInt("gunCount", touch.load.gunCount);

            click.gunText.text = "x " + touch.load.gunCount;
        }
        else if (propsType.Equals(106)) // 红色炸弹
        {
            touch.load.redCount = touch.load.redCount + propsCount;
            touch.load.saveDataInt("redCount", touch.load.redCount);
            click.redText.text = "x " + touch.load.redCount;
        }
        else if (propsType.Equals(107)) // 橘猫球
        {
            touch.load.catDoubleTime = touch.load.catDoubleTime + propsCount;
            PlayerPrefs.SetInt("catDoubleTime", touch.load.catDoubleTime);
            click.doubleText.text = "x " + touch.load.catDoubleTime;
        }
        else if (propsType.Equals(108))  
        { 

                PlayerPrefs.SetInt("perpetualBei", 10);
                touch.PerpetualBeiNum();
        }
        touch.ShowChest(false);
        CloseNode();
    }

    /// 关闭按钮
    void CloseNode()
    {
        // Only hides and resumes; there is no callback as in ChestView1Layer.
        obj.SetActive(false);
        touch.GoonRun();
    }

    // Update is called once per frame
    void Update()
    {
    }
}
