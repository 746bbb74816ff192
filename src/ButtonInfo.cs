/*
 * What an upgrade row's buy button sells: ClickBtnResult.TypeUpgradeCurrency fills it on the
 * button, and a press hands it to ClickBtnResult.OnButtonClick (see ArrLayer).
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonInfo : MonoBehaviour {
	/// <summary>
	/// 升级类型 0-6
	/// </summary>
	public int id;
	/// <summary>
	/// 价格
	/// </summary>
	public float money;
	/// <summary>
	/// 按钮物体
	/// </summary>
	public GameObject obj;
	/// <summary>
	/// 购买按钮
	/// </summary>
	public Button buy;
	public TouchTest test;
	/// <summary>
	/// 是否已显示
	/// </summary>
	public bool IsShow;
}
