/*
 * Drives one achievement panel, picked by Type, whose level table comes from Achieve.json and
 * whose progress is read from and saved to the store on touch.load. Start loads the JSON in a
 * callback and only then parses the thresholds, reads saved state, wires the claim button and sets
 * isShow. Update polls progress each frame to enable claiming, and BuySuc pays the jewel reward
 * and advances the level. The "achieveFinal" key set to 10 marks every level as claimed, and from
 * then on the panel stays disabled.
 */
using System;
using System.Text.RegularExpressions;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class AchieveLayer : MonoBehaviour {

	public int Type;
	public Image _head;
	public Sprite[] headList;
	public Text _nameText;
	public Text _introduceText;
	public Scrollbar _bar;
	public Text _barText;
	public Text _rewartText;
	public Button _buy;
	public Image[] star;

	private string nameValue = String.Empty;
	private string introduceValue = String.Empty;
	private float introduceNum;
	private int achieveLv;
	private int nowCount;
	private float maxCount;
	private int rewardCount;
	private string[] sValue;
	private string[] sJewel;
	private TouchTest touch;
	private GameStatusAchieve achieve;
	private ClickBtnResult click;
	public bool isShow;
	public bool isshowbtn;

	void Start () 
	{
		touch = GameObject.Find("Canvas").GetComponent<TouchTest>();
		click = touch.gameObject.transform.Find ("Btn").GetComponent<ClickBtnResult> ();
		// All parsing happens inside this load callback, and isShow stays false until it finishes,
		// so Update never compares against an unparsed maxCount.
		touch.TextFileRead.LoadFileByStreamingAssets("Achieve.json", FileType.String, (obj) =>
		{
					achieve = touch.loadJsonShow.LoadJsonFromFileAchieve(obj as string);
					nameValue = achieve.Achieve[Type].name;
					introduceValue = achieve.Achieve[Type].introduce;
					_head.sprite = headList[Type];

					// value1 and jewel are parallel "_"-separated lists indexed by level, so
					// "100_1000" gives a threshold of 100 at level 0 and 1000 at level 1.
					sValue = Regex.Split(achieve.Achieve[Type].value1,"_");
					sJewel = Regex.Split(achieve.Achieve[Type].jewel,"_");

					achieveLv = GetSave(1);
					nowCount = GetSave(3);

					//购买，升级
					_buy.onClick.AddListener (() => {
						Debug.Log("Type:" + Type);
						BuySuc();
					});

					DataRefresh();
					isShow = true;
		});
	}
	private void DataRefresh()
	{
		int isFinal = GetSave (2);
		// Checked first so a finished achievement never indexes past the end of sValue.
		if(isFinal == 10)//说明最后一个全部达成了
		{
			isShow = false;
			_buy.interactable = false;
		}
		else if(achieveLv < sValue.Length)
		{
			maxCount = float.Parse(sValue[achieveLv]);
			rewardCount = int.Parse(sJewel[achieveLv]);

			_nameText.text = nameValue;
			// Each "<" in the description is replaced with the formatted threshold of the current
			// level.
			_introduceText.text = introduceValue.Replace("<",ToolTest.HumanReadableFilesize(maxCount));
			_barText.text = ToolTest.HumanReadableFilesize(nowCount) + "/" + ToolTest.HumanReadableFilesize(maxCount);
			_rewartText.text = "Reward "+ rewardCount.ToString ();
			_bar.size = nowCount / maxCount;
			//5个星星等级判断,可领取，本等级显示等级减1，不可领取，本等级显示等级
			for (int i = 1; i < star.Length + 1; i++) {
				// Star i-1 lights only when the level exceeds i, so level 3 with five stars lights
				// the first two.
				if (achieveLv > i) {
					star [i-1].gameObject.SetActive (true);
				} else 
				{
					star [i-1].gameObject.SetActive (false);
				}
			}
		}
	}
	public void resetData()
	{
		achieveLv = GetSave (1);
		//等级
		nowCount = touch.load.getAchieveCount (Type);//当前数量
		Debug.Log ("nowCount" + Type + ":" + nowCount);
		DataRefresh ();
	}
	private int GetSave(int type = 1)//获得存储数据
	{
		if(type == 1)//返回等级
		{
			int level = touch.load.getDataInt ("achieveLv" + Type.ToString ());
			// A negative stored level is clamped to 0 and written back.
			if (level < 0) {
				level = 0;
				SetSave (0);
			}
			return level;
		}
		else if(type == 2)//返回是否已达到最大级,10为true
		{
			return touch.load.getDataInt ("achieveFinal" + Type.ToString());
		}
		else if(type == 3)//返回当前数量
		{
			int count = touch.load.getDataInt ("achieveCount" + Type.ToString ());
			if (count < 0) {
				count = 0;
			}
			return count;
		}
		return 1;
	}
	private void SetSave(int lv,int type = 1)//存储数据
	{
		if (type == 1) {
			touch.load.saveDataInt ("achieveLv" + Type.ToString (), lv);
		} else if (type == 2) {
			// The lv argument is ignored here, and the final flag is always stored as 10.
			touch.load.saveDataInt ("achieveFinal" + Type.ToString (), 10);
		}
	}
	private void BuySuc()
	{
		js002.logEvent ("Achieve_"+Type);
		//领取，等级加1
		click.CheshGame3.SetActive(true);
		click.CheshGame3.GetComponent<ChestView1Layer>().setItem(101,rewardCount,null);
		// The reward is added to the saved jewel total before the level advances, so the amount
		// paid is the current level's reward.
		touch.load.jewelCount = touch.load.jewelCount + rewardCount;
		touch.load.saveDataInt ("jewelCount", touch.load.jewelCount);
		touch.JewelRefresh ();
		
		achieveLv++;
		//下一阶是否已经完成
		if(sValue.Length <= achieveLv)//达到最大等级
		{
			isShow = false;
			_buy.interactable = false;
			SetSave (1,2);
		}
		else//保存等级
		{
			//本地
			SetSave (achieveLv,1);
			DataRefresh ();
		}
	}

	// Update is called once per frame
	void Update () {
		if (GetSave (2) == 10) {//最后一阶已领取，保持关闭
			_buy.interactable = false;
			isshowbtn = false;
		} else if (isShow) {
			// The button is enabled only while the live count meets the current level's threshold.
			nowCount = touch.load.getAchieveCount (Type);
			if (nowCount >= maxCount) {
				_buy.interactable = true;
				isshowbtn = true;
			} else {
				_buy.interactable = false;
				isshowbtn = false;
			}
		}
	}
}
