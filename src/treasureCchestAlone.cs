/*
 * Same state machine as treasureCchest but played faster. It squashes for tempMax (15) frames,
 * uses larger steps, keeps z scale at 1, and restarts every 75 frames (tempMax times 5).
 */
using UnityEngine;
//这个用在获得宝箱的效果
public class treasureCchestAlone : MonoBehaviour {
	int startJs=0;
	int start=0;
	float upY=-1.9f;
	float downY= -2.45f;
	float xScale=0.55f;
	float yScale=0.55f;
	/// <summary>
	/// tempMax is a float, so startJs is compared with it as a float; 15 and 75 are still reached
	/// exactly.
	/// </summary>
	float tempMax = 15;
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
		startJs++;
		// After 15 frames, starting from the 0.55 rest scale, the chest is 0.70 wide and 0.40
		// tall.
		if (startJs <= tempMax|| start==0) {
			float x= transform.localScale.x;
			float y= transform.localScale.y;
			float xjs= 0.01f;
			float yjs= 0.01f;
			transform.localScale = new Vector3(x+xjs, y-yjs, 1);
			if (startJs== tempMax) {
				start=1;
			}
		}else if(start==1){
			float x= transform.localScale.x;
			float y= transform.localScale.y;
			// Shrinks x and grows y by 0.05 while rising 0.05 per frame, until x is under 0.25, y
			// is over 0.65 or local y passes upY.
			float xjs=0.05f;
			float yjs=0.05f;
			if (x < 0.8f-xScale) {
				xjs=0;
				start=2;
			}
			if (y > 1.2f-yScale) {
				yjs=0;
				start=2;
			}
			transform.localScale = new Vector3(x-xjs, y+yjs, 1);
			y= transform.localPosition.y;
			yjs=0.05f;
			if (y > upY){
				yjs=0;
				start=2;
			}
			transform.localPosition = new Vector3(transform.localPosition.x, y+yjs, transform.localPosition.z);
		}else if(start ==2){
			float x= transform.localScale.x;
			float y= transform.localScale.y;
			float xjs= 0.05f;
			float yjs=0.05f;
			if (x >= 1.1f-xScale) {
				xjs=0;
				start=3;
			}
			if (y <=0.9f-yScale) {
				yjs=0;
				start=3;
			}
			transform.localScale = new Vector3(x+xjs, y-yjs, 1);
		}else if(start ==3){
			float x= transform.localScale.x;
			float y= transform.localScale.y;
			float xjs= 0.05f;
			float yjs = 0.05f;
			y= transform.localPosition.y;
			yjs=0.15f;
			if (y <= downY){
				yjs=0;
				start=4;
			}
			transform.localPosition = new Vector3(transform.localPosition.x, y-yjs, transform.localPosition.z);
		}else if(start == 4){
			float x= transform.localScale.x;
			float y= transform.localScale.y;
			float xjs= 0.02f;
			float yjs=0.02f;
			if (x > 1.4f-xScale) {
				xjs=0;
				start=5;
			}
			if (y < 0.4f) {
				yjs=0;
				start=5;
			}
			transform.localScale = new Vector3(x+xjs, y-yjs, 1);
		}else if(start == 5){
			float x= transform.localScale.x;
			float y= transform.localScale.y;
			// Eases back by 0.07 per frame; if it overshoots, x may stop below 0.55 and y above
			// it.
			float xjs= 0.07f;
			float yjs= 0.07f;
			if (x < xScale) {
				xjs=0;
			}
			if (y >yScale) {
				yjs=0;
			}
			if (x <= xScale && y >=yScale) {
				start=6;
			}
			transform.localScale = new Vector3(x-xjs, y+yjs, 1);
		}
		// The 75-frame loop includes the idle frames in state 6; if the earlier phases take
		// longer, the reset cuts them short.
		if (startJs== tempMax*5) {
			startJs=0;
			start=0;
		}
	}
}
