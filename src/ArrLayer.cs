/*
 * One row of the upgrade (Arr) tab. ClickBtnResult instantiates seven of them and sets TypeV; when
 * it starts, a row of the first load.arrShowCount types shows its upgrade (filled by
 * ClickBtnResult.TypeUpgradeCurrency), the others hide. While shown, its buy button is interactable
 * only when the money covers the price, and a press hands the ButtonInfo to
 * ClickBtnResult.OnButtonClick.
 *
 * Scene: the row (ClickBtnResult.item[0], a prefab) carries ArrLayer, a RectTransform and these
 * children:
 *   "Image" (Image) and "Image/Image/Text" (Text), the paths as seen from the row;
 *   "center/propsArr" (Text) and "center/Scrollbar" (Scrollbar);
 *   the buy button, a direct child of the row, with Button and ButtonInfo and the children
 *   "Image" (Image) and "Text" (Text). ArrLayer._buy is that Button.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArrLayer : MonoBehaviour {
	/// <summary>
	/// 升级类型 0-6
	/// </summary>
	public int TypeV;
	/// <summary>
	/// 购买按钮
	/// </summary>
	public Button _buy;
	TouchTest touch;
	ClickBtnResult click;
	GameStatus load;
	ButtonInfo info;
	// Use this for initialization
	void Start () {
		touch = GameObject.Find("Canvas").GetComponent<TouchTest>();
		click = touch.gameObject.transform.Find ("Btn").GetComponent<ClickBtnResult>();
		load = touch.load;
		info = _buy.GetComponent<ButtonInfo> ();
		if (TypeV < load.arrShowCount) {
			click.TypeUpgradeCurrency (TypeV, gameObject, _buy);
			_buy.onClick.AddListener (delegate {
				click.OnButtonClick (info);
			});
		} else {
			//未开放的不显示，也不算可购买
			_buy.interactable = false;
			gameObject.SetActive (false);
		}
	}
	// Update is called once per frame
	void Update () {
		if (info.IsShow) {
			_buy.interactable = load.maxValue >= info.money;
		}
	}
}
