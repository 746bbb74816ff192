/*
 * Touch ripple that grows by 0.05 scale and loses 0.1 alpha per frame, and is destroyed 0.2
 * seconds after it starts.
 */
using UnityEngine;

/// <summary>
/// 类似肥皂破裂的触摸屏幕效果
/// </summary>
public class touchEffect : MonoBehaviour {
	/// <summary>
	/// 累计时间
	/// </summary>
	private float jsTime = 0;

	void Start () {
		// Starting scale grows by an eighth per screen length over a 640 by 1136 base, taking the
		// smaller axis; at 640x1136 both give 1.125.
		float beishu = 1 + Screen.height / 1136f / 8;
		float beishu2 = 1 + Screen.width / 640f / 8;
		float beishu3=beishu<beishu2?beishu:beishu2;
		transform.localScale = new Vector3 (1*beishu3, 1*beishu3, 1);
		Destroy (gameObject, 0.2f);
	}
		
	/// <summary>
	/// 触摸效果慢慢放大并变淡，直到消失
	/// </summary>
	void Update () {
		jsTime += Time.deltaTime;
		if (transform != null) {
			Vector3 scale= transform.localScale;
			transform.localScale = new Vector3(scale.x+0.05f,scale.y+0.05f,1);
			// Only an object named touchEffect uses a SpriteRenderer; any other name needs a UI
			// Image.
			if (transform.name!= "touchEffect") {
				Color col= transform.GetComponent <UnityEngine.UI.Image> ().color;
				transform.GetComponent <UnityEngine.UI.Image> ().color = new Color (col.r, col.g, col.b, col.a-0.1f);
			}else {
				Color col= transform.GetComponent <SpriteRenderer> ().color;
				Debug.Log ("col.a的值："+col.a);
				transform.GetComponent <SpriteRenderer> ().color = new Color (col.r, col.g, col.b, col.a-0.1f);
			}
		}
	}
}
