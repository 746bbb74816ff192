using UnityEngine;

/// <summary>
/// 光圈伸缩
/// </summary>
public class apertureMoving : MonoBehaviour {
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
			if (js > 1.2)
			{
				state = false;
			}
			if (js < 0.8f)
			{
				state = true;
			}
			if (state)
			{
				js+=0.01f;
			}else {
				js-=0.01f;
			}
			gameObject.transform.localScale =new Vector3(js,js,1);
		}
	}
}
