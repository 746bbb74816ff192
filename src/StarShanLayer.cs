using UnityEngine;

/// <summary>
/// 闪烁背景
/// </summary>
public class StarShanLayer : MonoBehaviour {
	public float shake=0;
	TouchTest touch;
	float js=0;
	bool state=false;
	// Use this for initialization
	void Start () {
		touch = GameObject.Find("Canvas").GetComponent<TouchTest>();
	}
	
	// Update is called once per frame
	void Update () {
		if (js>0.6) {
			state = false;
		}
		if (js<0.3f) {
			state = true;
		}
		if (state) {
			int step=touch.random.Next (1,10);
			js+=step/200f;
		}else {
			int step=touch.random.Next (3,8);
			js-=step/100f;
		}
		gameObject.transform.localScale = new Vector3 (js, js, 1);
	}
}
