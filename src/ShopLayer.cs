/*
 * Drives one shop entry, picked by Type, from Shop.json. Start loads the file asynchronously,
 * parses the price and reward strings into codes and counts, sets the icons, then calls
 * DataRefresh to fill the texts and wire the buy button. A purchase either spends jewels or, for
 * the ad price type, goes straight to BuySuc. BuySuc logs the event, opens the chest popup, adds
 * the reward to the saved counters on touch.load and refreshes the matching label.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Text.RegularExpressions;

/// <summary>
/// 商店
/// </summary>
public class ShopLayer : MonoBehaviour {
	/// <summary>
	/// 类别
	/// </summary>
	public int Type;
	/// <summary>
	/// 头像
	/// </summary>
	public Sprite[] headList;
	/// <summary>
	/// 货币
	/// </summary>
	public Sprite[] currGold;
	/// <summary>
	/// 头像
	/// </summary>
	public Image _head;
	/// <summary>
	/// 内容
	/// </summary>
	public Text value;
	/// <summary>
	/// 购买按钮
	/// </summary>
	public Button buy;
	/// <summary>
	/// 名字
	/// </summary>
	public Text name;
	/// <summary>
	/// 介绍
	/// </summary>
	public Text jieshao;
	/// <summary>
	/// 滚动条
	/// </summary>
	public Scrollbar scroll;
	/// <summary>
	/// 数量
	/// </summary>
	public Text money;
	/// <summary>
	/// 货币图片
	/// </summary>
	public Image gold;
	/// <summary>
	/// 是否显示
	/// </summary>
	bool isShow= false;
	string introduce=string.Empty;
	TouchTest touch;
	ClickBtnResult click;
	/// <summary>
	/// 消耗的货币类型 101钻石 102广告
	/// </summary>
	int moneyType=0;
	/// <summary>
	/// 消耗的货币数量
	/// </summary>
	int moneyCount=0;
	/// <summary>
	/// 物品类型 101钻石背包  102血量背包  103单次暴击 104绿点  105精确制导 106附近破坏  107猫双倍 108永久十倍
	/// </summary>
	int propsType=0;
	/// <summary>
	/// 物品数量
	/// </summary>
	int propsCount=0;
	// Use this for initialization
	void Start () {
		touch = GameObject.Find("Canvas").GetComponent<TouchTest>();
		click = touch.gameObject.transform.Find ("Btn").GetComponent<ClickBtnResult>();
		// Everything below runs inside the load callback, so the cost fields stay zero and isShow
		// stays false until the file arrives; Type must be a valid index into both Shop and
		// headList.
		touch.TextFileRead.LoadFileByStreamingAssets ("Shop.json", FileType.String, e => {
			GameStatusShop serverBack= touch.loadJsonShow.LoadJsonFromFileShop(e as string);
			introduce = serverBack.Shop [Type].introduce;
			// Price is count then type, joined by an underscore: "50_101" gives moneyCount 50 and
			// moneyType 101 (jewels); int.Parse throws on any other shape.
			string[] priceParts= System.Text.RegularExpressions.Regex.Split(serverBack.Shop [Type].price,"_");
			moneyCount = int.Parse(priceParts [0]);
			moneyType = int.Parse(priceParts [1]);
			if (moneyType.Equals (101)) {
				gold.sprite = currGold [1];
			} else {
				gold.gameObject.SetActive (false);
			}
			// Reward strings use the same count_type order, so "3_105" gives propsCount 3 and
			// propsType 105.
			string[] porosParts= System.Text.RegularExpressions.Regex.Split(serverBack.Shop [Type].poros,"_");
			propsType = int.Parse(porosParts [1]);
			propsCount = int.Parse(porosParts [0]);
			_head.sprite = headList [Type];
			DataRefresh ();
			
		});
	}
	void DataRefresh(){
		GameStatusShop serverBack= touch.loadJsonShow.LoadJsonFromFileShop(string.Empty);
		jieshao.text = introduce;
		money.text =moneyCount.ToString();
		// Jewel purchases are checked against the balance again at click time; a price type other
		// than 101 or 102 does nothing on click.
		buy.onClick.AddListener (delegate {
			if(moneyType.Equals(101)&&moneyCount<=touch.load.jewelCount){
				touch.load.jewelCount-=moneyCount;
				touch.load.saveDataInt ("jewelCount", touch.load.jewelCount);
				touch.JewelRefresh ();
				BuySuc();
			}else if(moneyType.Equals(102)){
				BuySuc();
			}
		});
		isShow = true;
	}
	/// <summary>
	/// 商店购买成功
	/// </summary>
	void BuySuc()
	{
		//点击商店购买 里面购买成功
		js002.logEvent("shop_"+Type);
		GameObject canvas = GameObject.Find ("Canvas");
		click.CheshGame3.SetActive(true);
		click.CheshGame3.GetComponent<ChestView1Layer> ().setItem (propsType, propsCount, null);
		// Each reward code updates its own counter, persists it under its own key and refreshes
		// its own label; 108 instead stores a fixed multiplier of 10 and lets TouchTest apply it.
		if (propsType.Equals (101)) {
			touch.load.jewelCount += propsCount;
			touch.load.saveDataInt ("jewelCount", touch.load.jewelCount);
			touch.JewelRefresh ();
		}else if (propsType.Equals (103)) {
			touch.load.maxValue += propsCount;
			touch.load.saveData ("maxValue", (float)touch.load.maxValue);
			if (touch.load.maxValue <= 0) {
				touch.maxLabel.text="0";
			}else{
				touch.maxLabel.text = ToolTest.HumanReadableFilesize (touch.load.maxValue);
			}
		}
		// 绿点
		else if (propsType.Equals (104)) {
			js002.logEvent("greenCount"+touch.load.greenCount);
			touch.load.greenCount += propsCount;
			js002.logEvent("greenCount"+touch.load.greenCount);
			touch.load.saveDataInt ("greenCount", touch.load.greenCount);
			js002.logEvent("greenCount"+PlayerPrefs.GetInt("greenCount"));
			click.dianText.text = "x " + touch.load.greenCount.ToString() ;
		}
		// 精确制导
		else if (propsType.Equals (105)) {
			touch.load.gunCount += propsCount;
			touch.load.saveDataInt ("gunCount", touch.load.gunCount);
			click.gunText.text = "x " + touch.load.gunCount.ToString() ;
		}
		// 附近破坏
		else if (propsType.Equals (106)) {
			touch.load.redCount += propsCount;
			touch.load.saveDataInt ("redCount", touch.load.redCount);
			click.redText.text = "x " + touch.load.redCount.ToString() ;
		}
		// 猫双倍
		else if (propsType.Equals (107)) {
			touch.load.catDoubleTime += propsCount;
			PlayerPrefs.SetInt("catDoubleTime", touch.load.catDoubleTime);
			click.doubleText.text = "x " + touch.load.catDoubleTime;
		}
		// 永久十倍
		else if (propsType.Equals (108)) {
			PlayerPrefs.SetInt("perpetualBei", 10);
			touch.PerpetualBeiNum ();
		}	
	}
	// Update is called once per frame
	void Update () {
		if (isShow) {
			// Runs every frame once DataRefresh has set isShow; a balance of 40 against a price of
			// 50 disables the button.
			if (touch.load.jewelCount >= moneyCount) {
				buy.interactable = true;
			} else {
				buy.interactable = false;
			}
		}
	}
}
