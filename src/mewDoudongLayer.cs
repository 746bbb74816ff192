using UnityEngine;

/// <summary>
/// 抖动图片  后缀带1的还有边
/// </summary>
public class mewDoudongLayer : MonoBehaviour {
    /// <summary>
    /// 显示
    /// </summary>
    public bool IsShow = false;
    // Use this for initialization
    void Start () {
    }

	// Update is called once per frame
	void Update () {
		if (IsShow) {
		}
	}
	
}
