/*
 * Randomly shows or hides each image in starList every 30 frames, using the shared random
 * generator on the Canvas TouchTest component, so the stars twinkle.
 */
using UnityEngine;

/// <summary>
/// 闪烁ui
/// </summary>
public class ShanLayer : MonoBehaviour {
	/// <summary>
	/// ui
	/// </summary>
	public UnityEngine.UI.Image[] starList;
	TouchTest touch;
	/// <summary>
	/// 初始化时间
	/// </summary>
	private int initData1 = 0;
	void Start () {
		touch = GameObject.Find("Canvas").GetComponent<TouchTest>();
	}

	void Update () {
		initData1++;
		if (initData1%30==0)
		{
			starShan ();
		}
	}

	/// <summary>
	/// ui闪烁
	/// </summary>
	void starShan()
	{
		for (int i = 0; i < starList.Length; i++)
		{
			int roll=touch.random.Next (0, 100);
			// Next(0, 100) returns 0 to 99, so 49 of the 100 values show the star and the rest
			// hide it.
			if (roll > 50) {
				starList [i].gameObject.SetActive (true);
			} else {
				starList [i].gameObject.SetActive (false);
			}
		}
	}
}
