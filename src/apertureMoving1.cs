/*
 * Bobs the object up and down by adding an oscillating offset js to its local y every frame.
 */
using UnityEngine;

/// 上下按钮动画
public class apertureMoving1 : MonoBehaviour {
    /// <summary>
    /// 显示
    /// </summary>
    private bool isShow = false;
    /// <summary>
    /// 状态
    /// </summary>
    bool state = false;
	/// <summary>
	/// 记录
	/// </summary>
	private float js = 0;
    void Awake()
    {
    }
    // 初始化
    void Start () {
		js = 1;
		state = true;
        isShow = true;
    }

	/// <summary>
	/// 设置大小
	/// </summary>
	void Update () {
		if (isShow)
		{
			// js runs 1, 1.5 … 3.5, then back down to -3.5 and up again, so y climbs and then
			// falls; local z is reset to 0 on every frame.
			if (js > 3)
			{
				state = false;
			}
			if (js < -3)
			{
				state = true;
			}
            
			if (state)
			{
				js+=0.5f;
			}else {
				js-=0.5f;
			}
            Debug.Log("js="+js);
            Debug.Log("state="+state);
            Vector3 localPosition = gameObject.transform.localPosition;
			gameObject.transform.localPosition =new Vector3(localPosition.x, localPosition.y+js ,0);
		}
	}
}
