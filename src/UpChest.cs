/*
 * Shows the chest reward popup and picks what it grants by level. Below level 3 only the plain
 * button shows: it pays a green point at level 1, a red item at level 2 and five jewels otherwise,
 * then closes the popup through touch.CloseChestUp. From level 3 the double button and a close
 * button appear instead. The double button shows five jewels in ChestGame3, and videoEnd plays a
 * video and credits them.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 双倍宝箱
/// </summary>
public class UpChest : MonoBehaviour {
	/// <summary>
	/// 双倍按钮
	/// </summary>
	public Button chest;
	/// <summary>
	/// 普通按钮
	/// </summary>
	public Button chest1;
	/// <summary>
	/// 本体
	/// </summary>
	public GameObject obj;
	/// <summary>
	/// 关闭按钮
	/// </summary>
	public Button close;
	TouchTest touch;
	// Use this for initialization
	void Start () {
		touch = GameObject.Find("Canvas").GetComponent<TouchTest>();
		// Both chest displays go through the ChestGame3 child of Btn under Canvas; the counters
		// themselves are changed by this class after setItem.
		chest.onClick.AddListener (delegate {
			GameObject canvas = GameObject.Find ("Canvas");
			GameObject BtnObj= canvas.transform.Find("Btn").gameObject;
			GameObject ChestItem= BtnObj.transform.Find("ChestGame3").gameObject;
			ChestItem.SetActive (true);
			ChestItem.GetComponent<ChestView1Layer> ().setItem (101, 5, null);
			videoEnd();
		});
		chest1.onClick.AddListener (delegate {
			ClickBtnResult click = touch.gameObject.transform.Find ("Btn").GetComponent<ClickBtnResult>();
			GameObject canvas = GameObject.Find ("Canvas");
			GameObject BtnObj= canvas.transform.Find("Btn").gameObject;
			GameObject ChestItem= BtnObj.transform.Find("ChestGame3").gameObject;
			if(touch.load.nowLevel==1){
				ChestItem.SetActive(true);
				ChestItem.GetComponent<ChestView1Layer> ().setItem (104, 1, null);
				touch.load.greenCount++;
				touch.load.saveDataInt ("greenCount", touch.load.greenCount);
				click.dianText.text = "x " + touch.load.greenCount.ToString() ;
				//当前新手指引是否是领取绿点的宝箱
				int new_step= touch.newGuideObj.getNewGuideSteps(); 
				if(new_step==12){ 
					// 如果是则展示下一步指引
					touch.newGuideObj.nextGuide();
				}
			}else if(touch.load.nowLevel==2){
				ChestItem.SetActive(true);
				ChestItem.GetComponent<ChestView1Layer> ().setItem (106, 1, null);
				touch.load.redCount++;
				touch.load.saveDataInt ("redCount", touch.load.redCount);
				click.redText.text = "x " + touch.load.redCount.ToString() ;
			}else{
				ChestItem.SetActive(true);
				ChestItem.GetComponent<ChestView1Layer> ().setItem (101, 5, null);
				touch.load.jewelCount+=5;
				touch.load.saveDataInt ("jewelCount", touch.load.jewelCount);
				touch.JewelRefresh ();
			}
			obj.SetActive (false);
			touch.CloseChestUp ();
		});
		// Button visibility is decided once in Start from the level at that moment; a later level
		// change does not swap the buttons.
		if (touch.load.nowLevel < 3) {
			chest.gameObject.SetActive (false);
			chest1.gameObject.SetActive (true);
			close.gameObject.SetActive (false);
		} else {
			chest.gameObject.SetActive (true);
			chest1.gameObject.SetActive (false);
			close.gameObject.SetActive (true);
		}
		close.onClick.AddListener (delegate {
			obj.SetActive (false);
			touch.CloseChestUp ();
		});
	}
	/// <summary>
	/// Shows the video, closes the popup and credits five jewels straight away, without waiting for
	/// the video to finish.
	/// </summary>
	public void videoEnd(){
		js002.showVideo ();
		obj.SetActive (false);
		touch.CloseChestUp ();
		touch.load.jewelCount += 5;
		touch.load.saveDataInt ("jewelCount", touch.load.jewelCount);
		touch.JewelRefresh ();
	}
	// Update is called once per frame
	void Update () {
		
	}
}
