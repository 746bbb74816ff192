/*
 * Animates a stage scene every frame from one Update. It pulses two platform sprites and three
 * corner sprites, swings a pair of spotlights outward and back, dips this object's own position
 * and lifts it again, and steps three background sprites through fixed colours. Start must run
 * first, because it creates the hidden child copies of the five pulsing sprites that Update scales
 * and fades. Other code drives it only through setHornlv, setlv and whereabouts, which set the
 * state fields Update reads. Setting isState to false freezes every effect.
 */
using UnityEngine;

public class PlatformHorn : MonoBehaviour {
	/// <summary>
	/// Frame counter that goes up once per Update even while isState is false; the background
	/// colour cycle is keyed off it modulo 120.
	/// </summary>
	private int js;
	System.Random rand ;
	public GameObject platformHorn1;
	public GameObject platformHorn2;
	private GameObject platformHornChild1;
	private GameObject platformHornChild2;
	/// <summary>
	/// Alpha of the child copies during a pulse. A new pulse sets it to 0.5, and it drops by 0.04
	/// each frame for as long as it is still non-negative.
	/// </summary>
	private float childAlpha;
	//四个角灯
	public GameObject horn1;
	//左下
	public GameObject horn2;
	//右上
	public GameObject horn3;
	//右下
	private GameObject hornChild1;
	//左下
	private GameObject hornChild2;
	//右上
	private GameObject hornChild3;
	//右下
	private int spotlightJs=0;
	//前面的大灯光
	public GameObject undershootSpotlightLeft;
	//右上
	public GameObject undershootSpotlightRight;
	//左下
	private int spotlightDirection = 0;
	/// <summary>
	/// Current z angles of the left and right spotlights; they move in opposite directions between
	/// 0 and ±55 degrees.
	/// </summary>
	private float angLeft = 0;
	//左
	private float angRight = 0;
	//右

	//父节点的缩放值
	private float parentScale= 1.0f;
	/// <summary>
	/// Scale of the child copies; it is reset to 1 at each pulse and grows by 0.1 per frame while
	/// the copy fades.
	/// </summary>
	private float childScale = 1.0f;
	//是否运行灯光效果
	public bool isState = true;
	/// <summary>
	/// Per-level frame period of one full out-and-back spotlight cycle. It is copied into
	/// spotlightTime only on a trigger frame, so the public spotlightTime value governs until the
	/// first trigger.
	/// </summary>
	private int spotlightTimeValue1 = 400;
	//中灯一次亮的时间
	private int spotlightTimeValue2 = 300;
	//高灯一次亮的时间
	private int spotlightTimeValue3 = 100;
	//极速灯一次亮的时间
	private float spotlightSpeedValue = 0.5f;
	//灯的速度
	public int spotlightTime = 400;
	//灯一次亮的时间
	public float spotlightSpeed = 0.5f;
    //灯的速度
    public int  hornState;
    //角灯的状态,控制是否缩放
    public int downLightState;
    //灯状态 0(关）1（灯少）2（灯中）3（灯高）
    public int downState;
	/// <summary>
	/// All three background sprites always receive the same colour on the same frame.
	/// </summary>
	public GameObject backgroundLightingMin1;
	public GameObject backgroundLightingMin2;
	public GameObject backgroundLightingMin3;
	//3个背景大灯
	private Color backgroundLightingColor;

	void Start () {
		rand = new System.Random((int)System.DateTime.Now.Ticks);
        //复制平台灯
        platformHornChild1 = Instantiate(platformHorn1, platformHorn1.transform.position, Quaternion.identity);
		platformHornChild1.transform.localScale = new Vector3 (1.0f, 1.0f,1.0f);
		// Parenting through transform.parent keeps the copy's world position, so it stays over its
		// source and afterwards moves and scales with it.
		platformHornChild1.transform.parent = platformHorn1.transform;
		// Alpha 0 keeps the copy invisible until a pulse in Update gives it a visible alpha.
		platformHornChild1.transform.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f,1.0f, 0f);
		platformHornChild2 = Instantiate(platformHorn2, platformHorn2.transform.position,Quaternion.identity);
		platformHornChild2.transform.localScale = new Vector3 (1.0f, 1.0f,1.0f);
		platformHornChild2.transform.parent = platformHorn2.transform;
		platformHornChild2.transform.GetComponent<SpriteRenderer>().color =  new Color(1.0f, 1.0f,1.0f, 0f);

		//复制 左下
		hornChild1 = Instantiate(horn1, horn1.transform.position,Quaternion.identity);
		hornChild1.transform.localScale = new Vector3 (1.0f, 1.0f,1.0f);
		hornChild1.transform.parent = horn1.transform;
		hornChild1.transform.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f,1.0f, 0f);
		//复制 右上
		hornChild2 = Instantiate(horn2, horn2.transform.position, Quaternion.identity);
		hornChild2.transform.localScale = new Vector3 (1.0f, 1.0f,1.0f);
		hornChild2.transform.parent = horn2.transform;
		hornChild2.transform.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f,1.0f, 0f);
		//复制 右下
		hornChild3 = Instantiate(horn3, horn3.transform.position,Quaternion.identity);
		hornChild3.transform.localScale = new Vector3 (1.0f, 1.0f,1.0f);
		hornChild3.transform.parent = horn3.transform;
		hornChild3.transform.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f,1.0f, 0f);
		//背景灯光默认色值
		backgroundLightingColor = backgroundLightingMin1.transform.GetComponent<SpriteRenderer>().color;
	}

	/// <summary>
	/// Only levels 0 to 3 are accepted, and any other value leaves downLightState unchanged. Update
	/// reads the new level at its next spotlight trigger frame.
	/// </summary>
	public void setlv(int lv){
		if (lv == 0) {
			downLightState = 0;
		} else if (lv == 1) {
			downLightState = 1;
		} else if (lv == 2) {
			downLightState = 2;
		} else if (lv == 3) {
			downLightState = 3;
		}
	}
	/// <summary>
	/// Same 0–3 filter for the corner-light level. Level 0 holds every sprite at scale 1, level 1
	/// pulses slowly, and levels 2 and 3 share the faster branch.
	/// </summary>
	public void setHornlv(int lv){
		if (lv == 0) {
			hornState = 0;
		} else if (lv == 1) {
			hornState = 1;
		} else if (lv == 2) {
			hornState = 2;
		} else if (lv == 3) {
			hornState = 3;
		}
	}
	//掉落的灯光
	public void whereabouts(){
		// Starts the dip. Calling it while the platform is rising switches it back to sinking from
		// its current height.
		downState = 1;
	}
	void Update () {
		js++;
		if (isState) {
			//平台四个角的灯
			if (hornState == 0 && parentScale >= 1.0f) { //等级为0 直接到目标
				// Level 0 snaps all sprites to scale 1 and hides the copies every frame. It leaves
				// parentScale where it was, so a later pulse resumes from that value.
				platformHorn1.transform.localScale = new Vector3 (1.0f, 1.0f,1.0f);
				platformHorn2.transform.localScale = new Vector3 (1.0f, 1.0f,1.0f);

				//角灯1
				horn1.transform.localScale = new Vector3 (1.0f, 1.0f,1.0f);
				//角灯2
				horn2.transform.localScale = new Vector3 (1.0f, 1.0f,1.0f);
				//角灯3
				horn3.transform.localScale = new Vector3 (1.0f, 1.0f,1.0f);
				//复制灯特效1
				platformHornChild1.transform.localScale = new Vector3 (1.0f, 1.0f,1.0f);
				platformHornChild1.transform.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f,1.0f, 0f);
				//复制灯特效2
				platformHornChild2.transform.localScale = new Vector3 (1.0f, 1.0f,1.0f);
				platformHornChild2.transform.GetComponent<SpriteRenderer>().color =  new Color(1.0f, 1.0f,1.0f, 0f);

				//复制灯特1效1-left
				hornChild1.transform.localScale = new Vector3 (1.0f, 1.0f,1.0f);
				hornChild1.transform.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f,1.0f, 0f);
				//复制灯特效1-right
				hornChild2.transform.localScale = new Vector3 (1.0f, 1.0f,1.0f);
				hornChild2.transform.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f,1.0f, 0f);
				//复制灯特效1-right2
				hornChild3.transform.localScale = new Vector3 (1.0f, 1.0f,1.0f);
				hornChild3.transform.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f,1.0f, 0f);
			} else if (hornState == 1 && parentScale >= 1.0f) {
				// Level 1 grows parentScale by 0.002 per frame. It passes 1.1 after about 51
				// frames (1.0 + 51 × 0.002 ≈ 1.102), which sets the length of one pulse.
				parentScale += 0.002f;
				platformHorn1.transform.localScale = new Vector3 (parentScale, parentScale, 1.0f);
				platformHorn2.transform.localScale = new Vector3 (parentScale, parentScale, 1.0f);

				//角灯1
				horn1.transform.localScale = new Vector3 (parentScale, parentScale, 1.0f);
				//角灯2
				horn2.transform.localScale = new Vector3 (parentScale, parentScale, 1.0f);
				//角灯3
				horn3.transform.localScale = new Vector3 (parentScale, parentScale, 1.0f);
				// Wrapping back to 1 starts a new pulse, with the copies restarting at alpha 0.5
				// and scale 1.
				if (parentScale > 1.1) {
					parentScale = 1.0f;
					childAlpha = 0.5f;
					childScale = 1.0f;
				}
				// The alpha is tested before it is lowered, so the copies are drawn at 0.46, 0.42
				// and so on down to about -0.02. That gives roughly 13 frames in which the copy's
				// scale climbs from 1.1 to about 2.3 as it fades.
				if (childAlpha >= 0f) {
					
					childAlpha -= 0.04f;
					platformHornChild1.transform.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f,1.0f, childAlpha);
					platformHornChild2.transform.GetComponent<SpriteRenderer>().color =  new Color(1.0f, 1.0f,1.0f, childAlpha);

					hornChild1.transform.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f,1.0f, childAlpha);
					hornChild2.transform.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f,1.0f, childAlpha);
					hornChild3.transform.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f,1.0f, childAlpha);


					childScale += 0.1f;
					platformHornChild1.transform.localScale = new Vector3 (childScale, childScale, 1.0f);
					platformHornChild2.transform.localScale = new Vector3 (childScale, childScale, 1.0f);

					hornChild1.transform.localScale = new Vector3 (childScale, childScale, 1.0f);
					hornChild2.transform.localScale = new Vector3 (childScale, childScale, 1.0f);
					hornChild3.transform.localScale = new Vector3 (childScale, childScale, 1.0f);
				}
              
            } else {
				// Any hornState other than 0 or 1 uses a 0.005 step, so the parent wraps after
				// about 21 frames (1.0 + 21 × 0.005 = 1.105). The fade itself still lasts about 13
				// frames.
				parentScale += 0.005f;
				platformHorn1.transform.localScale = new Vector3 (parentScale, parentScale, 1.0f);
				platformHorn2.transform.localScale = new Vector3 (parentScale, parentScale, 1.0f);

				//角灯1
				horn1.transform.localScale = new Vector3 (parentScale, parentScale, 1.0f);
				//角灯2
				horn2.transform.localScale = new Vector3 (parentScale, parentScale, 1.0f);
				//角灯3
				horn3.transform.localScale = new Vector3 (parentScale, parentScale, 1.0f);
				if (parentScale > 1.1) {
					parentScale = 1.0f;
					childAlpha = 0.5f;
					childScale = 1.0f;
				}
				if (childAlpha >= 0f) {

					childAlpha -= 0.04f;
					platformHornChild1.transform.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f,1.0f, childAlpha);
					platformHornChild2.transform.GetComponent<SpriteRenderer>().color =  new Color(1.0f, 1.0f,1.0f, childAlpha);

					hornChild1.transform.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f,1.0f, childAlpha);
					hornChild2.transform.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f,1.0f, childAlpha);
					hornChild3.transform.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f,1.0f, childAlpha);


					childScale += 0.1f;
					platformHornChild1.transform.localScale = new Vector3 (childScale, childScale, 1.0f);
					platformHornChild2.transform.localScale = new Vector3 (childScale, childScale, 1.0f);

					hornChild1.transform.localScale = new Vector3 (childScale, childScale, 1.0f);
					hornChild2.transform.localScale = new Vector3 (childScale, childScale, 1.0f);
					hornChild3.transform.localScale = new Vector3 (childScale, childScale, 1.0f);
				}
			}
			//平台掉落
			if (downState == 1) {
				// Sinking phase: the object moves down 0.05 per frame in local space and switches
				// to rising once y is below -0.1. Starting from y = 0 this takes about three
				// frames.
				Vector3 localPos = transform.localPosition;
				if (localPos.y < -0.1f) {
					downState = 2;
				} else {
					transform.localPosition = new Vector3 (localPos.x, localPos.y - 0.05f, localPos.z);
				}
			}
			// This test comes after the sinking block in the same frame, so the frame that
			// switches to state 2 already takes the first upward step.
			if (downState == 2) {
				Vector3 localPos = transform.localPosition;
				if (localPos.y >= 0) {
					downState = 0;
					// On arrival both x and y are forced to 0, so the dip also clears any
					// horizontal offset the object had.
					transform.localPosition = new Vector3 (0.0f, 0, localPos.z);
				} else {
					transform.localPosition = new Vector3 (localPos.x, localPos.y + 0.05f, localPos.z);
				}
			}
			//掉落灯光
			spotlightJs++;
			// While the level is 0 the counter is held at 0, so the first sweep starts 10 frames
			// after a nonzero level is set.
			if (downLightState == 0) {
				spotlightJs = 0;
			}
			// A sweep out starts when the counter modulo the period equals 10, and a sweep back
			// when it equals half the period plus 10. For level 1 (400 frames) the light sweeps
			// out at frame 10, back at 210, and out again at 410. The modulo uses the period in
			// force before this trigger copies in the level's own period.
			if (spotlightJs % spotlightTime == 10) {
				
				//刚执行
				if (downLightState == 0) {
					spotlightDirection = 0;
				} else if (downLightState == 1) {
					// Level 1 uses the 400-frame period and 0.5 degrees per frame. Levels 2 and 3
					// below shorten the period to 300 and 100 and double or quadruple the speed.
					spotlightTime = spotlightTimeValue1;
					spotlightSpeed = spotlightSpeedValue;
					spotlightDirection = 1;
					angLeft = 0;
					angRight = 0;
				} else if (downLightState == 2) {
					spotlightTime = spotlightTimeValue2;
					spotlightSpeed = spotlightSpeedValue * 2;
					spotlightDirection = 1;
					angLeft = 0;
					angRight = 0;
				} else if (downLightState == 3) {
					spotlightTime = spotlightTimeValue3;
					spotlightSpeed = spotlightSpeedValue * 4;
					spotlightDirection = 1;
					angLeft = 0;
					angRight = 0;
				} else {
					// Reached only when downLightState has been set directly to a value outside
					// 0–3; the sweep then keeps whatever period and speed were last set.
					spotlightDirection = 1;
					angLeft = 0;
					angRight = 0;
				}
				//左
			} else if (spotlightJs % spotlightTime == (spotlightTime / 2) + 10) {
				//中间位置
				if (downLightState == 0) {
					// The return sweep snaps both lights to ±55 before swinging back, whatever
					// angle the outward sweep reached.
					spotlightDirection = 0;
				} else if (downLightState == 1) {
					spotlightTime = spotlightTimeValue1;
					spotlightSpeed = spotlightSpeedValue;
					spotlightDirection = 2;
					angLeft = -55;
					angRight = 55;
				} else if (downLightState == 2) {
					spotlightTime = spotlightTimeValue2;
					spotlightSpeed = spotlightSpeedValue * 2;
					spotlightDirection = 2;
					angLeft = -55;
					angRight = 55;
				} else if (downLightState == 3) {
					spotlightTime = spotlightTimeValue3;
					spotlightSpeed = spotlightSpeedValue * 4;
					spotlightDirection = 2;
					angLeft = -55;
					angRight = 55;
				} else {
					spotlightDirection = 2;
					angLeft = -55;
					angRight = 55;
				}
			}
			if (spotlightDirection == 1) {
				// Outward swing, stopping once the left light reaches -55. At 0.5 degrees per
				// frame this takes 110 frames, and at 2.0 about 28, which fits inside level 3's
				// 50-frame half period.
				angLeft -= spotlightSpeed;
				angRight += spotlightSpeed;
				// eulerAngles sets the rotation in world space, so each light ends up at exactly
				// this z angle regardless of its parent's rotation.
				undershootSpotlightLeft.transform.eulerAngles = new Vector3 (0f, 0f, angLeft);
				undershootSpotlightRight.transform.eulerAngles = new Vector3 (0f, 0f, angRight);
				if (angLeft <= -55) {
					spotlightDirection = 0;
				}
				//右
			} else if (spotlightDirection == 2) {
				// Inward swing, the reverse of the outward one, ending once the left angle is back
				// at 0 or above.
				angLeft += spotlightSpeed;
				angRight -= spotlightSpeed;
				undershootSpotlightLeft.transform.eulerAngles = new Vector3 (0f, 0f, angLeft);
				undershootSpotlightRight.transform.eulerAngles = new Vector3 (0f, 0f, angRight);
				if (angLeft >= 0) {
					spotlightDirection = 0;
				}
			}


			//背景灯光
			if (js % 120 == 0) {
				// Colours change only on frames 0, 40 and 80 of each 120-frame cycle. In between,
				// the sprites keep their last colour, so each colour holds for 40 frames.
				backgroundLightingMin1.transform.GetComponent<SpriteRenderer>().color = new Color(1.0f,0.16f, 0.905f, 1.0f);
				backgroundLightingMin2.transform.GetComponent<SpriteRenderer>().color = new Color(1.0f,0.16f, 0.905f, 1.0f);
				backgroundLightingMin3.transform.GetComponent<SpriteRenderer>().color = new Color(1.0f,0.16f, 0.905f, 1.0f);
			} else if (js % 120 == 40) {
				backgroundLightingMin1.transform.GetComponent<SpriteRenderer>().color = new Color(0.57f,0.16f, 1.0f, 1.0f);
				backgroundLightingMin2.transform.GetComponent<SpriteRenderer>().color = new Color(0.57f,0.16f, 1.0f, 1.0f);
				backgroundLightingMin3.transform.GetComponent<SpriteRenderer>().color = new Color(0.57f,0.16f, 1.0f, 1.0f);
			} else if (js % 120 == 80) {
				backgroundLightingMin1.transform.GetComponent<SpriteRenderer>().color = new Color(0.36f,0.27f, 1.0f, 1.0f);
				backgroundLightingMin2.transform.GetComponent<SpriteRenderer>().color = new Color(0.36f,0.27f, 1.0f, 1.0f);
				backgroundLightingMin3.transform.GetComponent<SpriteRenderer>().color = new Color(0.36f,0.27f, 1.0f, 1.0f);
			}
		}
    }
}
