/*
 * Drives the in-game HUD: four timed prop buttons, a bottom menu that opens an upgrade, shop or
 * achievement list inside one scroll view, and a tutorial gate that shows or locks controls by
 * guide step. Start wires every button. 0.3 s later, delayShow takes the shared GameStatus from
 * TouchTest and loads the upgrade JSON; its callback builds all three lists and computes attack
 * bonuses. Using a prop decrements its saved count, starts a countdown on its TimeShow and changes
 * state on TouchTest, and the public runEnd undoes that state. Upgrade purchases go from
 * OnButtonClick through the saved level keys to AttCalculate, which pushes the summed bonuses back
 * into TouchTest.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using LitJson;

public class ClickBtnResult : MonoBehaviour
{
	//道具按钮
	public Button gunBtn;
	/// <summary>
	/// Shown only while the green prop runs: useDian activates it and runEnd(2) hides it.
	/// </summary>
	public GameObject gunHand;
	public AudioClip gunPlay;
	public Button samoneyBtn;
	public AudioClip samoneyPlay;
	public Button jinmoneyBtn;
	public AudioClip jinmoneyPlay;
	public Button guitarBtn;
	public AudioClip guitarPlay;
	/// <summary>
	/// Indexes 0 to 3 match the gun, green, red and double props; each image is shown while that
	/// prop's countdown runs and hidden again in runEnd.
	/// </summary>
	public Image[] btnRoto;

	public Text gunText;
	public Text dianText;
	public Text redText;
	public Text doubleText;
	/// <summary>
	/// Durations are in seconds; each use stores them times 50 in TimeShow.initTime, so 15 becomes
	/// 750 and showTime divides back to 15 s. useGold also uses dianTime.
	/// </summary>
	public int gunTime = 15;//枪支时长
	public int dianTime = 15;//美金时长
	public int doubleTime = 15;//双倍时长
	/// <summary>
	/// Each of these holds one prop's countdown. A prop button only fires while its initTime is 0
	/// or less, and runType 1 to 4 matches the type passed to showTime and runEnd.
	/// </summary>
	public TimeShow prosp1;
	public TimeShow prosp2;
	public TimeShow prosp3;
	public TimeShow porsp4;

	//下面按钮
	public Button signBtn;
	public Button awardBtn;
	public Button arr;
	public Button shop;
	public Button ward;
	public Button setting;
	public ScrollRect scroll;
	public Button cllickBlank;
	public Sprite[] spriteList;//升级图片
	public Sprite[] spriteLabel;//标题图片

	/// <summary>
	/// Set to -1 at the end of initDownData, to 3 by the achievement tab and to 4 by settings.
	/// </summary>
	public int downType;
	/// <summary>
	/// Gates every prop use; when false, the four use methods return before consuming anything.
	/// </summary>
	public bool allFree = true;

	public Image[] imageList;
	AudioSource back;
	public TouchTest touch;

	/// <summary>
	/// Assigned in delayShow, not Start, so prop use, PropsCount and all upgrade code depend on
	/// delayShow having run first.
	/// </summary>
	GameStatus load;

	/// <summary>
	/// Caps the level returned by TypeUpgradeShow, and that level is also the row index into the
	/// upgrade table.
	/// </summary>
	int skillMaxLv = 100;

	public GameObject CheshGame3;
	/// <summary>
	/// Row templates: 0 for upgrade rows, 1 for shop rows, 2 for achievement rows.
	/// </summary>
	public GameObject[] item;
	/// <summary>
	/// Rows already created for each list; a list's Count gives the vertical slot of its next row.
	/// </summary>
	private List<GameObject> arrRows = new List<GameObject>();
	private List<GameObject> shopRows = new List<GameObject>();
	private List<GameObject> achieveRows = new List<GameObject>();
	private GameObject myMessage;

	/// <summary>
	/// These three fields are shared by all three Add...Data methods and each one overwrites them,
	/// so an AddItem call lands in the right list only when made right after its own Add...Data.
	/// </summary>
	private GameObject parent;
	private Vector3 itemLocalPos;
	private Vector2 contentSize;
	private float itemHeight;

	// Use this for initialization
	void Start ()
	{
		back = GameObject.Find ("Canvas").GetComponent<AudioSource> ();
		// The sound setting defaults to 5; only 5 gives half volume, and any other stored value
		// mutes this AudioSource.
		back.volume = PlayerPrefs.GetInt ("yinxiao", 5) == 5 ? 0.5f : 0;
		// Each prop handler ignores clicks while its countdown is still above 0.
		gunBtn.onClick.AddListener (delegate() {
			if (prosp1.initTime <= 0) {
				useGun ();
			}
		});
		samoneyBtn.onClick.AddListener (delegate() {
			Debug.Log ("samoneyBtn!");
			if (prosp2.initTime <= 0) {
				useDian ();
			}
		});
		jinmoneyBtn.onClick.AddListener (delegate() {
			Debug.Log ("jinmoneyBtn!");
			if (prosp3.initTime <= 0) {
				useGold ();
			}
		});
		guitarBtn.onClick.AddListener (delegate() {
			Debug.Log ("guitarBtn!"+porsp4.initTime);
			if (porsp4.initTime <= 0) {
				useGuitar ();
			}
		});
		// The four counter labels are re-fetched from each button's child "Text", replacing
		// whatever the fields held before.
		gunText = gunBtn.transform.Find ("Text").GetComponent<Text> ();
		dianText = samoneyBtn.transform.Find ("Text").GetComponent<Text> ();
		redText = jinmoneyBtn.transform.Find ("Text").GetComponent<Text> ();
		doubleText = guitarBtn.transform.Find ("Text").GetComponent<Text> ();
		// delayShow runs 0.3 s later; initDownData only registers listeners, so it runs right
		// away.
		Invoke("delayShow",0.3f);
		initDownData ();
	}

	void delayShow ()
	{
		load = touch.load;	
	
		// The upgrade, shop and achievement rows are built only inside this load callback, so the
		// row lists stay empty until it fires.
		touch.TextFileRead.LoadFileByStreamingAssets("ArrUpgrade.json", FileType.String, (object o) =>{
			Debug.Log ("hahahha :" + (o as string));
			touch.loadJsonShow.LoadJsonFromFileArrUpgrade (o as string);
			// Runs before the rows are built, so bonuses from saved levels apply as soon as the
			// table is parsed.
			AttCalculate();
			// Content height is set before each list is built: 1050 for upgrades, 1800 for shop
			// and 2100 for achievements. The bottom tabs later reset it per tab.
			scroll.gameObject.transform.Find ("Viewport/Content").gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (0,1050);
			AddArrData();
			scroll.gameObject.transform.Find ("Viewport/Content").gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (0,1800);
			AddShopData();
			scroll.gameObject.transform.Find ("Viewport/Content").gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (0,2100);
			AddAchieveData();
		});
		// The counters show "x N" at once, without waiting for the file callback.
		PropsCount(1);
		PropsCount(2);
		PropsCount(3);
		PropsCount(4);
	}

	//道具的按钮
	//道具统计
	public void PropsCount (int type)
	{
		// Type 1 to 4 maps to the gun, green, red and double counts, and any other value changes
		// nothing. showTime overwrites the same labels with seconds, and runEnd puts the count
		// back.
		if (type == 1) {
			gunText.text = "x " + load.gunCount;
		} else if (type == 2) {
			dianText.text = "x " + load.greenCount;
		} else if (type == 3) {
			redText.text = "x " + load.redCount;
		} else if (type == 4) {
			doubleText.text = "x " + load.catDoubleTime;
		}
	}

	//枪支按钮调用
	void useGun ()
	{
		// Nothing is consumed when the count is empty or allFree is off, and the guide only
		// advances after this check passes.
		if (load.gunCount <= 0 || !allFree) {
			return;
		}	
		load.gunCount--;
		// The guard above keeps the count above 0 before the decrement, so this clamp only keeps
		// it from going negative.
		if (load.gunCount <= 0) {
			load.gunCount = 0;
		}
		// Guide step 11 waits for the first gun use.
		int step = touch.newGuideObj.getNewGuideSteps();
		if(step == 11)
		{
			touch.newGuideObj.nextGuide();
		}
		js002.logEvent ("skill1_click");
		back.clip = gunPlay;
		back.Play ();
		load.saveDataInt ("gunCount", load.gunCount);
		// With gunTime 15 this stores 750, and showTime(1) prints 750 / 50 = 15 s.
		prosp1.initTime = gunTime*50;
		// Turns the gun effect on through moneymode2.isState; runEnd(1) turns it off.
		touch.moneymode2.isState = true;
		prosp1.runType = 1;
		prosp1.IsShow = true;
		load.setAchieveCount(6,1);
		showTime (1);
		btnRoto[0].gameObject.SetActive (true);
	}

	//美元按钮调用
	void useDian ()
	{
		// At guide step 14 the tutorial hands out one green prop if the player has none, so the
		// next use doesn't fail on count, and then advances the guide. allFree is still checked
		// after this.
		int step = touch.newGuideObj.getNewGuideSteps();
		if (step == 14) {
			if (load.greenCount <= 0) {
				load.greenCount = 1;
			}
			touch.newGuideObj.nextGuide ();
		}
		if (load.greenCount <= 0 || !allFree ) {
			return;
		}

		load.greenCount--;
		if (load.greenCount <= 0) {
			load.greenCount = 0;
		}
		js002.logEvent ("skill2_click");
		back.clip = samoneyPlay;
		back.Play ();
		load.saveDataInt ("greenCount", load.greenCount);

		prosp2.initTime = dianTime*50;
		gunHand.SetActive (true);
		prosp2.runType = 2;
		prosp2.IsShow = true;
		// stateGone 2 marks the green effect as active. useGold refuses to run while it is set,
		// and runEnd(2) sets it back to 1.
		touch.stateGone = 2;
		load.setAchieveCount(5,1);
		showTime (2);
		btnRoto[1].gameObject.SetActive (true);
	}
	void playerUseDian ()
	{
	}
	//金元按钮调用
	void useGold ()
	{
		// Also blocked while the green effect runs (stateGone 2), on top of the count and allFree
		// checks.
		if (load.redCount <= 0 || !allFree || touch.stateGone == 2) {
			return;
		}	
		load.redCount--;
		if (load.redCount <= 0) {
			load.redCount = 0;
		}
		js002.logEvent ("skill3_click");
		back.clip = jinmoneyPlay;
		back.Play ();
		load.saveDataInt ("redCount", load.redCount);
		// Uses dianTime, so the red prop lasts as long as the green one.
		prosp3.initTime = dianTime*50;
		// Material 2 stays applied while the prop is active; runEnd(3) switches back with
		// UpdateMaterial(1).
		touch.UpdateMaterial(2);
		prosp3.runType = 3;
		prosp3.IsShow = true;
		load.setAchieveCount(7,1);
		showTime (3);
		btnRoto[2].gameObject.SetActive (true);
	}
	//猫双倍卷
	void useGuitar ()
	{
		if ( load.catDoubleTime <= 0 || !allFree) {
			return;
		}	
		load.catDoubleTime--;
		if (load.catDoubleTime <= 0) {
			load.catDoubleTime = 0;
		}
		js002.logEvent ("skill4_click");
		back.clip = guitarPlay;
		back.Play ();
		load.saveDataInt ("catDoubleTime", load.catDoubleTime);
		porsp4.initTime = doubleTime * 50;
		porsp4.runType = 4;
		porsp4.IsShow = true;
		// doubleNum is 2 while this prop runs, and runEnd(4) restores 1.
		touch.doubleNum = 2;
		load.setAchieveCount(8,1);
		showTime (4);
		touch.IsCatShow = true;
		btnRoto[3].gameObject.SetActive (true);
	}
	//显示倒计时
	public void showTime (int type)
	{
		// Turns initTime back into seconds by dividing by 50, the reverse of the use methods'
		// multiplication. A type outside 1 to 4 leaves every label unchanged.
		if (type == 1) {
			gunText.text = (prosp1.initTime/50).ToString() + " s";
		} else if (type == 2) {
			dianText.text = (prosp2.initTime/50).ToString() + " s";
		} else if (type == 3) {
			redText.text = (prosp3.initTime/50).ToString() + " s";
		} else if (type == 4) {
			doubleText.text = (porsp4.initTime/50).ToString() + " s";
		}
	}
	//道具运行结束调用
	public void runEnd (int type)
	{
		// Each branch restores the counter label, zeroes initTime so the button accepts clicks
		// again, hides its btnRoto image and undoes the effect set by the matching use method.
		if (type == 1) {
			PropsCount(1);
			touch.moneymode2.isState = false;
			prosp1.initTime = 0;
			btnRoto[0].gameObject.SetActive (false);
		} else if (type == 2) {
			// Type 2 has the most to undo: both side money modes go off, and stateGone returns to
			// 1 so useGold works again. Then ChengeState, GoonRun and the player's waitState run.
			PropsCount(2);
			touch.moneymodeleft.isState = false;
			touch.moneymoderight.isState = false;
			touch.stateGone = 1;
			touch.ChengeState ();
			prosp2.initTime = 0;
			touch.person.isCu = false;
			touch.GoonRun();
			touch.person.waitState();
			btnRoto[1].gameObject.SetActive (false);
			gunHand.SetActive (false);
			// Guide step 15 advances only when the green effect ends.
			int step = touch.newGuideObj.getNewGuideSteps();
			if(step == 15)
			{
				touch.newGuideObj.nextGuide();
			}
		} else if (type == 3) {
			PropsCount(3);
			touch.UpdateMaterial(1);
			prosp3.initTime = 0;
			btnRoto[2].gameObject.SetActive (false);
		} else if (type == 4) {
			PropsCount(4);
			porsp4.initTime = 0;
			touch.doubleNum = 1;
			touch.IsCatShow = false;
			btnRoto[3].gameObject.SetActive (false);
			// The horn level is reset only when the double prop ends.
			touch.PlatformHornC.setHornlv(0);
		}
	}

	//点击底部按钮
	void initDownData ()
	{
		arr.onClick.AddListener (delegate() {
			// Step 4 advances the guide before the block below, so the tab still opens during that
			// tutorial step.
			int step = touch.newGuideObj.getNewGuideSteps();
			if(step == 4)
			{
				touch.newGuideObj.nextGuide();
			}
			// Steps 7, 11, 14 and 16 swallow the click, so the panel can't open at those points of
			// the guide.
			if(step == 7 || step == 11 || step == 14 || step == 16)
			{
				return;
			}
			js002.logEvent ("arr_click");
			Debug.Log ("arr!");
			ShowScrollView ();
			// All three lists stay active. The chosen list sits at x 316.5 and the others are
			// parked at x -1000, so switching tabs only moves lists and never toggles them.
			scroll.gameObject.transform.Find ("Viewport/Content").gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (0, 1050);
			scroll.gameObject.transform.Find ("Viewport/Content/Shop").gameObject.SetActive (true);
			scroll.gameObject.transform.Find ("Viewport/Content/Arr").gameObject.SetActive (true);
			scroll.gameObject.transform.Find ("Viewport/Content/Achieve").gameObject.SetActive (true);
			// The header sprite and highlight image follow the tab index: 0 for upgrades, 1 for
			// shop, 2 for achievements. The chosen tab's own button is made non-interactable.
			scroll.gameObject.transform.Find ("Image/Image").gameObject.GetComponent<Image> ().sprite = spriteLabel [0];
			scroll.gameObject.transform.Find ("Image/Image").gameObject.GetComponent<Image> ().SetNativeSize ();
			arr.interactable = false;
			shop.interactable = true;
			ward.interactable = true;
			imageList [0].gameObject.SetActive (true);
			imageList [1].gameObject.SetActive (false);
			imageList [2].gameObject.SetActive (false);

			scroll.transform.localPosition = new Vector3 (0, 31.9f, 0);
			scroll.gameObject.transform.Find ("Viewport/Content/Arr").transform.localPosition =  new Vector3 (316.5f, 0, 0);
			scroll.gameObject.transform.Find ("Viewport/Content/Shop").transform.localPosition = new Vector3 (-1000, 0, 0);
			scroll.gameObject.transform.Find ("Viewport/Content/Achieve").transform.localPosition = new Vector3 (-1000, 0, 0);
		});

		shop.onClick.AddListener (delegate() {
			js002.logEvent ("shop_click");
			Debug.Log ("shop!");
			ShowScrollView ();
			// Shop content is 750 high, shorter than the 1800 used while building the shop rows.
			scroll.gameObject.transform.Find ("Viewport/Content").gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (0, 750);
			scroll.gameObject.transform.Find ("Viewport/Content/Shop").gameObject.SetActive (true);
			scroll.gameObject.transform.Find ("Viewport/Content/Arr").gameObject.SetActive (true);
			scroll.gameObject.transform.Find ("Viewport/Content/Achieve").gameObject.SetActive (true);
			scroll.gameObject.transform.Find ("Image/Image").gameObject.GetComponent<Image> ().sprite = spriteLabel [1];
			scroll.gameObject.transform.Find ("Image/Image").gameObject.GetComponent<Image> ().SetNativeSize ();
			arr.interactable = true;
			shop.interactable = false;
			ward.interactable = true;
			imageList [0].gameObject.SetActive (false);
			imageList [1].gameObject.SetActive (true);
			imageList [2].gameObject.SetActive (false);
			scroll.transform.localPosition = new Vector3 (0, 31.9f, 0);
			scroll.gameObject.transform.Find ("Viewport/Content/Arr").transform.localPosition =  new Vector3 (-1000, 525, 0);
			scroll.gameObject.transform.Find ("Viewport/Content/Shop").transform.localPosition = new Vector3 (316.5f, 0, 0);
			scroll.gameObject.transform.Find ("Viewport/Content/Achieve").transform.localPosition = new Vector3 (-1000, 1050, 0);
		});

		ward.onClick.AddListener (delegate() {
			js002.logEvent ("ward_click");
			Debug.Log ("ward!");
			ShowScrollView ();
			scroll.gameObject.transform.Find ("Viewport/Content").gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (0, 2100);
			scroll.gameObject.transform.Find ("Viewport/Content/Shop").gameObject.SetActive (true);
			scroll.gameObject.transform.Find ("Viewport/Content/Arr").gameObject.SetActive (true);
			scroll.gameObject.transform.Find ("Viewport/Content/Achieve").gameObject.SetActive (true);
			scroll.gameObject.transform.Find ("Image/Image").gameObject.GetComponent<Image> ().sprite = spriteLabel [2];
			scroll.gameObject.transform.Find ("Image/Image").gameObject.GetComponent<Image> ().SetNativeSize ();
			arr.interactable = true;
			shop.interactable = true;
			ward.interactable = false;
			imageList [0].gameObject.SetActive (false);
			imageList [1].gameObject.SetActive (false);
			imageList [2].gameObject.SetActive (true);
			scroll.transform.localPosition = new Vector3 (0, 31.9f, 0);
			// Both branches call AchieveInit, and the check only records downType 3, so every
			// opening of this tab resets each achievement row.
			if (downType != 3) {
				downType = 3;
				AchieveInit ();
			} else {
				AchieveInit ();
			}

			scroll.gameObject.transform.Find ("Viewport/Content/Arr").transform.localPosition =  new Vector3 (-1000,525,0);
			scroll.gameObject.transform.Find ("Viewport/Content/Shop").transform.localPosition = new Vector3 (-1000,450,0);
			scroll.gameObject.transform.Find ("Viewport/Content/Achieve").transform.localPosition = new Vector3 (316.5f, 0, 0);
		});
		setting.onClick.AddListener (delegate() {
			Debug.Log ("setting!");
			// Settings only opens the scroll view and sets downType 4. It leaves the list
			// positions and header as the last tab or close left them.
			downType = 4;
			ShowScrollView (); 
		});
		cllickBlank.onClick.AddListener (delegate() {
			CloseScrollView ();
		});
		// Stays at -1 until a tab sets it.
		downType = -1;

	}
	/// <summary>
	/// Pauses the run with StopRun; CloseScrollView resumes it with GoonRun, so the two calls must
	/// stay paired.
	/// </summary>
	void ShowScrollView ()
	{
		scroll.gameObject.SetActive (true);
		touch.StopRun ();
	}


	//添加列表
	private void AddArrData ()
	{
		// Sets the shared parent and template geometry that AddItem reads, so this must run before
		// any AddItem.
		parent = scroll.gameObject.transform.Find ("Viewport/Content/Arr").gameObject;
		scroll.gameObject.transform.Find ("Viewport/Content/Arr").gameObject.SetActive (true);
		scroll.gameObject.transform.Find ("Viewport/Content/Arr").transform.position = new Vector3(-1000,525,0);

		contentSize = parent.GetComponent<RectTransform> ().sizeDelta;
		// Row spacing equals the template's own height, so rows stack edge to edge.
		itemHeight = item [0].GetComponent<RectTransform> ().rect.height;
		//这里假定不同Item的Rect和它的content的Rect是一样的
		itemLocalPos = item [0].transform.localPosition;


		// Seven upgrade rows, one per level key 0 to 6 read by TypeUpgradeShow.
		for (int i = 0; i < 7; i++) {
			AddItem (i);
		}
	}
	public void AddItem (int num)
	{
		GameObject message = GameObject.Instantiate (item [0]);
		message.GetComponent<Transform> ().SetParent (parent.GetComponent<Transform> (), false);
		// Each row goes one template height below the previous one. With the template at y 0 and
		// height 150, the third row (Count 2) lands at y -300.
		message.transform.localPosition = new Vector3 (itemLocalPos.x, itemLocalPos.y - arrRows.Count * itemHeight, 0);
		arrRows.Add (message);
		// Tells the row which upgrade type it shows.
		message.GetComponent<ArrLayer> ().TypeV = num;
	}
	public void OnButtonClick (ButtonInfo info)
	{
		js002.logEvent ("treasureCchest");
		// The price in info.money is taken from maxValue and counted into achievement slot 0. The
		// result is saved and then reloaded into touch.maxLabel, so the display follows the saved
		// value.
		load.maxValue -= info.money;
		load.setAchieveCount(0,(int)info.money);
		load.saveData ("maxValue",(float)load.maxValue);
		load.loadData ("maxValue", touch.maxLabel);
		GameObject content = info.obj.transform.parent.gameObject;
		// The level rises by one before the row is redrawn, so TypeUpgradeCurrency reads the new
		// level and shows the next price. TypeUpgradeUpdate stores only types 0 to 3.
		TypeUpgradeUpdate (info.id, TypeUpgradeShow (info.id) + 1);
		Button buy = info.obj.GetComponent<Button> ();
		TypeUpgradeCurrency (info.id, content, buy);
		load.setAchieveCount(4,1);
		// Recomputes the bonuses so the new level takes effect at once.
		AttCalculate();
	}

	//显示升级等级
	private int TypeUpgradeShow (int type)
	{
		// Each type reads its own saved key. A value below 1 is written back as 0, and a value
		// above 100 is capped for the caller but not saved. Types outside 0 to 6 return 0.
		int level = 0;
		if (type == 0) {
			level = load.getDataInt ("NumberofBuillsLv");
			if (level < 1) {
				level = 0;
				load.saveDataInt ("NumberofBuillsLv", level);
			} else if (level > skillMaxLv) {
				level = skillMaxLv;
			}
		} else if (type == 1) {
			level = load.getDataInt ("BillsDenominationLv");
			if (level < 1) {
				level = 0;
				load.saveDataInt ("BillsDenominationLv", level);
			} else if (level > skillMaxLv) {
				level = skillMaxLv;
			}
		} else if (type == 2) {
			level = load.getDataInt ("CriticalLv");
			if (level < 1) {
				level = 0;
				load.saveDataInt ("CriticalLv", level);
			} else if (level > skillMaxLv) {
				level = skillMaxLv;
			} 
		} else if (type == 3) {
			level = load.getDataInt ("HeadWearLv");
			if (level < 1) {
				level = 0;
				load.saveDataInt ("HeadWearLv", level);
			} else if (level > skillMaxLv) {
				level = skillMaxLv;
			}
		} else if (type == 4) {
			level = load.getDataInt ("FaceLv");
			if (level < 1) {
				level = 0;
				load.saveDataInt ("FaceLv", level);
			} else if (level > skillMaxLv) {
				level = skillMaxLv;
			}
		} else if (type == 5) {
			level = load.getDataInt ("AccessoriesLv");
			if (level < 1) {
				level = 0;
				load.saveDataInt ("AccessoriesLv", level);
			} else if (level > skillMaxLv) {
				level = skillMaxLv;
			}
		} else if (type == 6) {
			level = load.getDataInt ("OuterwearLv");
			if (level < 1) {
				level = 0;
				load.saveDataInt ("OuterwearLv", level);
			} else if (level > skillMaxLv) {
				level = skillMaxLv;
			}
		}

		return level;
	}
	//获取升级价格
	private float getMoney (int type)
	{
		// The price comes from the table row at the current level, and types 4 and above return 0.
		GameArrUpgrade upgrade = touch.loadJsonShow.LoadJsonFromFileArrUpgrade (string.Empty).ArrUpgrade [TypeUpgradeShow (type)];
		if (type == 0) {
			return float.Parse (upgrade.NumberofBillsMoeny);
		} else if (type == 1) {
			return float.Parse (upgrade.BillsDenominationMoney);
		} else if (type == 2) {
			return float.Parse (upgrade.CriticalMoney);
		} else if (type == 3) {
			return float.Parse (upgrade.HeadwearMoney);
		} else {
			return 0;
		} 
	}

	//更新升级等级
	private void TypeUpgradeUpdate (int type, int lv)
	{
		// Only types 0 to 3 have a save branch; any other type leaves its level unchanged.
		if (type == 0) {
			load.saveDataInt ("NumberofBuillsLv", lv);
		} else if (type == 1) {
			load.saveDataInt ("BillsDenominationLv", lv);
		} else if (type == 2) {
			load.saveDataInt ("CriticalLv", lv);
		} else if (type == 3) {
			load.saveDataInt ("HeadWearLv", lv);
		} 
	}
	//显示升级
	public void TypeUpgradeCurrency (int type, GameObject Panel, Button buy)
	{
		// Everything shown comes from the table row at the current level. At Lv3, for example,
		// both the price and the value replacing "<" in the name template come from row 3.
		int level = TypeUpgradeShow (type);
		GameArrUpgrade upgrade = touch.loadJsonShow.LoadJsonFromFileArrUpgrade (string.Empty).ArrUpgrade [level];
		ArrUpgradeNameValue nameValue = touch.loadJsonShow.LoadJsonFromFileArrUpgradeName (string.Empty).ArrUpgradeName [type];
		Image tx = Panel.transform.Find ("Image").GetComponent<Image> ();
		Debug.Log ("显示头像");
		// spriteList is indexed by type, so it needs an entry for each upgrade type shown.
		tx.sprite = spriteList [type];

		Text nowV = tx.transform.Find ("Image/Text").GetComponent<Text> ();
		nowV.text = "Lv" + level;
		Image money = buy.transform.Find ("Image").GetComponent<Image> ();
		Text priceNum = buy.transform.Find ("Text").GetComponent<Text> ();
		Text props = Panel.transform.Find ("center/propsArr").GetComponent<Text> ();
		string introduce = nameValue.introduce;
		Debug.Log ("jiesao"+introduce);
		Scrollbar progress = Panel.transform.Find ("center/Scrollbar").GetComponent<Scrollbar> ();
		// The progress bar is always reset to empty here.
		progress.size = 0;
		double price = 0;
		string introduui = string.Empty;
		if (type == 0) {
			price = double.Parse(upgrade.NumberofBillsMoeny);
			introduui = introduce.Replace("<",ToolTest.HumanReadableFilesize(double.Parse(upgrade.NumberofBillsNum)));
		} else if (type == 1) {
			price = double.Parse(upgrade.BillsDenominationMoney);
			introduui = introduce.Replace("<",ToolTest.HumanReadableFilesize(double.Parse(upgrade.BillsDenominationNum)));
		} else if (type == 2) {
			price = double.Parse(upgrade.CriticalMoney);
			introduui = introduce.Replace("<",ToolTest.HumanReadableFilesize(double.Parse(upgrade.CriticalNum)));
			// For the critical type, ">" is replaced by CriticalOdds, and "-1" is shown as 2.
			if (upgrade.CriticalOdds.Equals ("-1")) {
				introduui = introduui.Replace (">", "2");
			} else {
				introduui = introduui.Replace (">", upgrade.CriticalOdds);
			}
		} else if (type == 3) {
			price = double.Parse(upgrade.HeadwearMoney);
			introduui = introduce.Replace("<",ToolTest.HumanReadableFilesize(double.Parse(upgrade.HeadwearNum)));
		} 

		// Types 4 to 6 have no branch above, so they show price 0 and an empty description.
		priceNum.text = ToolTest.HumanReadableFilesize(price);
		props.text = introduui;
		// ButtonInfo carries everything OnButtonClick needs. Its money comes from getMoney as a
		// float, while the price shown above is parsed as a double.
		ButtonInfo info=buy.GetComponent<ButtonInfo> ();
		info.id = type;
		info.money = getMoney (type);
		info.obj = buy.gameObject;
		info.buy = buy;
		info.test = touch;
		info.IsShow = true;
	}
		

	//攻击力计算
	public void AttCalculate ()
	{
		int buffLv = load.arrShowCount;

		// attAdd collects only the first two types. catAddAtt is reset first because types 4 to 6
		// add onto it.
		float attAdd = 0;
		touch.catAddAtt = 0;
		for (int i = 0; i < 7; i++) {
			// Each type reads the table row at its own level. NumberofBills at Lv3 and
			// BillsDenomination at Lv5 give attAdd = row 3's NumberofBillsNum + row 5's
			// BillsDenominationNum, and a level of 0 adds nothing.
			int lv = TypeUpgradeShow (i);
			GameArrUpgrade upgrade = touch.loadJsonShow.LoadJsonFromFileArrUpgrade (string.Empty).ArrUpgrade [lv];
			if (i == 0) {
				if(lv>0){
					attAdd += float.Parse(upgrade.NumberofBillsNum);
				}
			} else if (i == 1) {
				if(lv>0){
					attAdd += float.Parse(upgrade.BillsDenominationNum);
				}
			} else if (i == 2) {
				Debug.Log("arrUpgrade.CriticalNum:"+upgrade.CriticalOdds);
				if(lv>0){
					touch.AttStrikeJILu = float.Parse(upgrade.CriticalNum);
					// CriticalOdds such as "1.5_3" splits into min 1.5 and max 3. Without an
					// underscore, the previous min and max stay as they were, and at level 0 none
					// of the strike values change.
					string[] sArray = System.Text.RegularExpressions.Regex.Split (upgrade.CriticalOdds, "_");
					if (sArray.Length > 1) {
						Debug.Log ("sArray[0]:" + sArray [0]);
						Debug.Log ("sArray[1]:" + sArray [1]);
						touch.AttStrikeMin = float.Parse (sArray [0]);
						touch.AttStrikeMax = float.Parse (sArray [1]);
					}
				}

			} else if (i == 3) {
				Debug.Log ("lv:" + lv);
				if (lv > 0) {
					// Type 3 assigns rather than adds; the loop order puts it before types 4 to 6,
					// which add onto it.
					touch.catAddAtt = float.Parse(upgrade.HeadwearNum);
				}
			} else if (i == 4) {
				Debug.Log ("lv:" + lv);
				if (lv > 0) {
					touch.catAddAtt += float.Parse(upgrade.hatNum);
				}
			} else if (i == 5) {
				Debug.Log ("lv:" + lv);
				if (lv > 0) {
					touch.catAddAtt += float.Parse(upgrade.torqueNum);
				}
			} else if (i == 6) {
				Debug.Log ("lv:" + lv);
				if (lv > 0) {
					touch.catAddAtt += float.Parse(upgrade.eyeNum);
				}
			} 
		}
		Debug.Log ("AttJIsuan" + attAdd);
		// Only types 0 and 1 reach addRoleAtt.
		touch.addRoleAtt = attAdd;
	}


	public void CloseScrollView ()
	{
		// Closing is blocked at guide step 5.
		int step = touch.newGuideObj.getNewGuideSteps ();
		if (step == 5) {
			return;
		}
		Debug.LogError ("js002.videojs:" + js002.videojs);
		// A video is shown on every other close: the counter is checked before it is incremented,
		// so counts 1, 3 and 5 show it and 0, 2 and 4 don't.
		if (js002.videojs % 2 == 1) {

			js002.showVideo();
		}
		js002.videojs ++;
		// The view is moved far off-screen rather than deactivated, and the lists are parked back
		// at the positions they were built at.
		scroll.transform.position = new Vector3(-10000,31.9f,0);
		arr.interactable = true;
		shop.interactable = true;
		ward.interactable = true;
		imageList [0].gameObject.SetActive (false);
		imageList [1].gameObject.SetActive (false);
		imageList [2].gameObject.SetActive (false);


		scroll.gameObject.transform.Find ("Viewport/Content/Shop").gameObject.SetActive (true);
		scroll.gameObject.transform.Find ("Viewport/Content/Arr").gameObject.SetActive (true);
		scroll.gameObject.transform.Find ("Viewport/Content/Achieve").gameObject.SetActive (true);

		scroll.gameObject.transform.Find ("Viewport/Content/Arr").transform.position = new Vector3 (-1000,525,0);
		scroll.gameObject.transform.Find ("Viewport/Content/Shop").transform.position = new Vector3 (-1000,450,0);
		scroll.gameObject.transform.Find ("Viewport/Content/Achieve").transform.position = new Vector3 (-1000,1050,0);
		// Resumes the run paused by ShowScrollView.
		touch.GoonRun();

	}


	//------------------------------商城---------------------------
	private void AddShopData ()
	{
		// Same shared-field setup as AddArrData, now for shop rows; it overwrites parent.
		parent = scroll.gameObject.transform.Find ("Viewport/Content/Shop").gameObject;
		scroll.gameObject.transform.Find ("Viewport/Content/Shop").gameObject.SetActive (true);
		scroll.gameObject.transform.Find ("Viewport/Content/Shop").transform.position = new Vector3(-1000,450,0);
		contentSize = parent.GetComponent<RectTransform> ().sizeDelta;
		itemHeight = item [1].GetComponent<RectTransform> ().rect.height;
		//这里假定不同Item的Rect和它的content的Rect是一样的
		itemLocalPos = item [1].transform.localPosition;

		// Five shop rows, with Type 0 to 4.
		for (int i = 0; i < 5; i++) {
			AddItemShop (i);
		}
	}
	public void AddItemShop (int num)
	{
		GameObject message = GameObject.Instantiate (item [1]);
		message.GetComponent<Transform> ().SetParent (parent.GetComponent<Transform> (), false);
		message.transform.localPosition = new Vector3 (itemLocalPos.x, itemLocalPos.y - shopRows.Count * itemHeight, 0);
		shopRows.Add (message);
		message.GetComponent<ShopLayer> ().Type = num;
	}

	//--------------------成就-----------------
	private void AddAchieveData ()
	{
		
		parent = scroll.gameObject.transform.Find ("Viewport/Content/Achieve").gameObject;
		scroll.gameObject.transform.Find ("Viewport/Content/Achieve").gameObject.SetActive (true);
		scroll.gameObject.transform.Find ("Viewport/Content/Achieve").transform.position = new Vector3(-1000,1050,0);

		contentSize = parent.GetComponent<RectTransform> ().sizeDelta;
		itemHeight = item [2].GetComponent<RectTransform> ().rect.height;
		//这里假定不同Item的Rect和它的content的Rect是一样的
		itemLocalPos = item [2].transform.localPosition;


		// Fourteen achievement rows, with Type 0 to 13.
		for (int i = 0; i < 14; i++) {
			AddItemAchieve (i);
		}
	}

	public void AddItemAchieve (int num)
	{
		GameObject message = GameObject.Instantiate (item [2]);
		message.GetComponent<Transform> ().SetParent (parent.GetComponent<Transform> (), false);
		message.transform.localPosition = new Vector3 (itemLocalPos.x, itemLocalPos.y - achieveRows.Count * itemHeight, 0);
		achieveRows.Add (message);
		message.GetComponent<AchieveLayer> ().Type = num;
	}

	public void AchieveInit ()
	{
		// Resets every achievement row; called each time the achievement tab opens.
		for (int i = 0; i < achieveRows.Count; i++) {
			achieveRows[i].GetComponent<AchieveLayer> ().resetData ();
		}
	}

	int initdata = 0;
	private void Update ()
	{
		//升级
		initdata ++;
		if (initdata > 40) {
			initdata = 0;
			ArrSuaxin ();
			AchieveSuaxin ();
		}
		// This part runs every frame and reapplies the guide's visibility. Steps 1 to 3 hide all
		// props and lock the tabs, later steps unlock more, and a step outside 1 to 16 enables
		// everything. guitarBtn is not touched here.
		int step = touch.newGuideObj.getNewGuideSteps();
		//1-3
		if (step == 1 || step == 2 || step == 3) {
			gunBtn.gameObject.SetActive (false);
			samoneyBtn.gameObject.SetActive (false);
			jinmoneyBtn.gameObject.SetActive (false);
			signBtn.gameObject.SetActive (false);
			awardBtn.gameObject.SetActive (false);
			arr.interactable = false;
			shop.interactable = false;
			ward.interactable = false;
			setting.interactable = false;
		} else if (step == 4 || step == 5 || step == 6) {
			gunBtn.gameObject.SetActive (false);
			samoneyBtn.gameObject.SetActive (false);
			jinmoneyBtn.gameObject.SetActive (false);
			signBtn.gameObject.SetActive (false);
			awardBtn.gameObject.SetActive (false);
			arr.interactable = true;
			shop.interactable = false;
			ward.interactable = false;
			setting.interactable = false;
			// Step 5 freezes vertical scrolling, and step 6 restores it only while the view is
			// open.
			if (step == 5) {
				scroll.vertical = false;
			} else if (step == 6 && scroll.gameObject.activeInHierarchy) {
				scroll.vertical = true;
			}
		} else if (step == 7 || step == 8 || step == 9 || step == 10) {
			gunBtn.gameObject.SetActive (false);
			samoneyBtn.gameObject.SetActive (false);
			jinmoneyBtn.gameObject.SetActive (false);
			signBtn.gameObject.SetActive (false);
			awardBtn.gameObject.SetActive (true);
			arr.interactable = true;
			shop.interactable = false;
			ward.interactable = false;
			setting.interactable = false;
		} else if (step == 11 || step == 12) {
			gunBtn.gameObject.SetActive (true);
			samoneyBtn.gameObject.SetActive (false);
			jinmoneyBtn.gameObject.SetActive (false);
			signBtn.gameObject.SetActive (false);
			awardBtn.gameObject.SetActive (true);
			arr.interactable = true;
			shop.interactable = false;
			ward.interactable = false;
			setting.interactable = false;
		} else if (step == 13 || step == 14 || step == 15) {
			gunBtn.gameObject.SetActive (true);
			samoneyBtn.gameObject.SetActive (true);
			jinmoneyBtn.gameObject.SetActive (false);
			signBtn.gameObject.SetActive (false);
			awardBtn.gameObject.SetActive (true);
			arr.interactable = true;
			shop.interactable = false;
			ward.interactable = false;
			setting.interactable = false;
		} else if (step == 16) {
			gunBtn.gameObject.SetActive (true);
			samoneyBtn.gameObject.SetActive (true);
			jinmoneyBtn.gameObject.SetActive (false);
			signBtn.gameObject.SetActive (true);
			awardBtn.gameObject.SetActive(true);
			arr.interactable = true;
			shop.interactable = false;
			ward.interactable = false;
			setting.interactable = false;
		} else {
			gunBtn.gameObject.SetActive (true);
			samoneyBtn.gameObject.SetActive (true);
			jinmoneyBtn.gameObject.SetActive (true);
			signBtn.gameObject.SetActive (true);
			awardBtn.gameObject.SetActive(true);
			arr.interactable = true;
			shop.interactable = true;
			ward.interactable = true;
			setting.interactable = true;
		}
	}

	private void ArrSuaxin(){
		bool isSonShow = false;
		// isSonShow becomes true if any upgrade row's buy button is interactable. The call below
		// is skipped until the rows exist.
		for (int i = 0; i < arrRows.Count; i++) {
			bool isbuyishow = arrRows [i].GetComponent<ArrLayer> ()._buy.interactable;
			if (isbuyishow) {
				isSonShow = true;
			}
		}
		if (arrRows.Count > 0) {
			touch.showUpState (isSonShow);
		}
	}

	private void AchieveSuaxin(){
		bool isSonShow = false;
		for (int i = 0; i < achieveRows.Count; i++) {
			// Marks every achievement row as shown before reading its isshowbtn flag. With no
			// rows, showAchieveState still receives false.
			achieveRows [i].GetComponent<AchieveLayer> ().isShow = true;
			bool isbuyishow = achieveRows [i].GetComponent<AchieveLayer> ().isshowbtn;
			if (isbuyishow) {
				isSonShow = true;
			}
		}
		touch.showAchieveState (isSonShow);
	}




}
