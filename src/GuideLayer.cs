/*
 * Drives a fixed sequence of tutorial panels. Button listeners registered in Start call nextGuild
 * with a step type, which hides the current panel GameObject, shows the next one and resets the
 * animation counters that Update reads. Every frame, Update checks the flags Isroto, IsPoint,
 * IsMove and Ispoint5 and pulses a ring's scale or moves a pointer image, all through the shared
 * counters js and jsy and the direction flags state and state1. Each nextGuild call also
 * increments a running step count and logs an event with it. The final handler stores NewGuild =
 * 10 in PlayerPrefs and hides the root object.
 */
using UnityEngine;
using UnityEngine.UI;



public class GuideLayer : MonoBehaviour {

	/// <summary>
	/// Found in Start on the object named "Canvas". nextGuild uses its StopRun, GoonRun and
	/// chestBtn, and selfXiaoshiFun4 calls GuildFinish, so that component must exist when Start
	/// runs.
	/// </summary>
	private TouchTest touch;
	public GameObject obj;
	public GameObject guild1;
	public GameObject guild2;
	public GameObject guild3;
	public GameObject guild4;
	public GameObject guild5;
	public GameObject guild6;
	/// <summary>
	/// When set and the point3 motion is not running, Update bobs only the first active pointer in
	/// the order point, point8, point13, point14, point16, point17.
	/// </summary>
	private bool IsMove;

	public Sprite[] ImageRes;

	public Button touch1;
	public Image selfXiaoshi;
	public Image point;
	public Image roto;
	private bool Isroto;
	public Button onclick;

	public Image selfXiaoshi3;
	public Image point3;
	private bool IsPoint;
	public Button onclick3;

	public Button touch4;
	public Image selfXiaoshi4;
	public Button onclick4;

	public Image selfXiaoshi5;
	public Image point5;
	public Image roto5;
	private bool Ispoint5;
	public Button onclick5;

	public Image selfXiaoshi6;
	public Button onclick6;
	public GameObject guild7;
	public Button onclick7;
	public GameObject guild8;

	public Image point8;
	public Image roto8;

	public GameObject guild9;

	public GameObject guild10;
	public Button onclick10;

	public GameObject guild11;
	public Image point11;
	public Image roto11;

	public GameObject guild12;
	public Button onclick12;
	public GameObject guild13;

	public Image point13;
	public Image roto13;

	public GameObject guild14;
	public Image point14;
	public Image roto14;

	public GameObject guild15;
	public Button onclick15;

	public GameObject image15;

	public GameObject guild16;
	public Button onclick16;

	public Image point16;
	public Image roto16;

	public GameObject image16;

	public GameObject guild17;
	public Image point17;
	public Image roto17;

	public GameObject guild12_qian;
	public Button onclick12_qian;

	public GameObject guild14_center;
	public Button onclick14_center;
	/// <summary>
	/// Counts nextGuild calls from 0. Update gates the point3 motion on the value 2, so that gate
	/// depends on how many steps have run, not on which type was passed.
	/// </summary>
	private int newXuhao;


	/// <summary>
	/// Shared by several animations: js is a scale for the pulses but an x position for point3, and
	/// jsy is a bob offset or point3's y position. Steps that start an animation reset them first.
	/// </summary>
	private float js = 1;
	private float jsy = 1;
	/// <summary>
	/// Direction flags for js (state) and jsy (state1); whether true means increasing or decreasing
	/// depends on which animation reads them.
	/// </summary>
	private bool state = true;
	private bool state1 = true;
	/// <summary>
	/// Buttons that should fire once hide themselves in their handlers. initData runs after every
	/// listener is added, leaving guild1 as the only visible panel among guild1 to guild4.
	/// </summary>
	private void Start () {
		
		touch = GameObject.Find("Canvas").GetComponent<TouchTest> ();

		touch1.onClick.AddListener(delegate{
			nextGuild(1);
		});
		touch4.onClick.AddListener(delegate{
			
		});
		onclick.onClick.AddListener(delegate{
			selfXiaoshiFun();
			onclick.gameObject.SetActive(false);
		});
		onclick3.onClick.AddListener(delegate{
			selfXiaoshiFun1();
			onclick3.gameObject.SetActive(false);
		});
		onclick4.onClick.AddListener(delegate{
			selfXiaoshiFun2();
			onclick4.gameObject.SetActive(false);
		});
		onclick5.onClick.AddListener(delegate{
			selfXiaoshiFun3();
			onclick5.gameObject.SetActive(false);
		});
		onclick6.onClick.AddListener(delegate{
			selfXiaoshiFun4();
			onclick6.gameObject.SetActive(false);
		});
		onclick7.onClick.AddListener(delegate{
			onclick7.gameObject.SetActive(false);
			selfXiaoshiFun5();
		});
		onclick10.onClick.AddListener(delegate{
			selfXiaoshiFun6();
		});
		onclick12.onClick.AddListener(delegate{
			selfXiaoshiFun7();
		});
		onclick15.onClick.AddListener(delegate{
			onclick15.gameObject.SetActive(false);
			image15.SetActive(false);
			nextGuild(17);
		});
		onclick16.onClick.AddListener(delegate{
			onclick16.gameObject.SetActive(false);
			image16.SetActive(false);
			nextGuild(18);
		});
		// Leads into type 12, which swaps guild12_qian for guild12.
		onclick12_qian.onClick.AddListener(delegate{
			onclick12_qian.gameObject.SetActive(false);
			nextGuild(12);
		});

		// Only closes this overlay and never calls nextGuild, so the step count is unchanged.
		onclick14_center.onClick.AddListener(delegate{
			onclick14_center.gameObject.SetActive(false);
			guild14_center.SetActive(false);
		});
		initData ();

	}

	private void initData(){
		guild1.SetActive (true);
		guild2.SetActive (false);
		guild3.SetActive (false);
		guild4.SetActive (false);

	}

	/// <summary>
	/// Types need not arrive in order: handlers jump, e.g. onclick15 to 17 and onclick16 to 18. The
	/// method is public, so other components can pass types too, and unknown types only count and
	/// log.
	/// </summary>
	public void nextGuild(int type){

		// Incremented before logging, so the first event is "nextGuild_1".
		newXuhao ++;
		Debug.Log ("新手引导newXuhao="+newXuhao);
		js002.logEvent ("nextGuild_"+newXuhao);
		Debug.Log ("新手引导type="+type);


		if (type == 1) {
			IsMove = true;
			guild1.SetActive (false);
			guild2.SetActive (true);

		}else if(type == 2){
            Isroto = false;
			guild2.SetActive (false);
			guild3.SetActive (true);
            // Pauses touch here. Type 19 resumes it with GoonRun and type 13 pauses it again.
            touch.StopRun();
		}else if(type == 3){
			IsPoint = false;
			guild3.SetActive (false);
			guild4.SetActive (true);

		}else if(type == 4){
			guild5.SetActive (true);
			guild4.SetActive (false);
			Ispoint5 = true;
			// js may still hold a pointer coordinate from the point3 motion, so it is reset to 1
			// before Ispoint5 pulses roto5.
			js = 1;

		}else if(type == 5){
			guild6.SetActive (true);
			guild17.SetActive (false);

			// Writes the same NewGuild value that selfXiaoshiFun4 stores when the tutorial ends.
			PlayerPrefs.SetInt("NewGuild",10);
		}else if(type == 6){
			guild3.SetActive (false);
			guild7.SetActive (true);
		}
		else if(type == 7){
			IsMove = true;
			// jsy = 0 and state1 = true restart the bob from zero offset with jsy decreasing.
			jsy = 0;
			state1 = true;
			guild7.SetActive (false);
			guild8.SetActive (true);
            touch.chestBtn.SetActive(true);
        }else if (type == 8) {
			IsMove = true;
			guild8.SetActive (false);
			guild9.SetActive (true);
		} else if (type == 9) {
			guild9.SetActive (false);
			guild10.SetActive (true);

		} else if (type == 10) {
			guild10.SetActive (false);
			guild11.SetActive (true);

		} else if (type == 11) {
			// Types 11 and 15 hide only the pointer and ring; their panels stay up until types 19
			// and 16 replace them.
			point11.gameObject.SetActive (false);
			roto11.gameObject.SetActive (false);
		} else if (type == 12) {
			guild12_qian.SetActive (false);
			guild12.SetActive (true);
		} else if (type == 13) {
			IsMove = true;
			jsy = 0;
			state1 = true;
			guild12.SetActive (false);
			guild13.SetActive (true);
            touch.StopRun();
		} else if (type == 14) {
			IsMove = true;
			jsy = 0;
			state1 = true;
			guild13.SetActive (false);
			guild14.SetActive (true);
		} else if (type == 15) {
			point14.gameObject.SetActive (false);
			roto14.gameObject.SetActive (false);
		} else if (type == 16) {
			guild14.SetActive (false);
			guild15.SetActive (true);

		} else if (type == 17) {
			IsMove = true;
			jsy = 0;
			state1 = true;
			guild15.SetActive (false);
			guild16.SetActive (true);
		} else if (type == 18) {
			IsMove = true;
			jsy = 0;
			state1 = true;
			guild16.SetActive (false);
			guild17.SetActive (true);
		} else if(type == 19){
			guild11.SetActive (false);
			guild12_qian.SetActive (true);

            touch.GoonRun();
        }

	
	}


	/// <summary>
	/// Starts the roto pulse from scale 1. Because point is checked first in Update, it also bobs
	/// whenever IsMove is set.
	/// </summary>
	void selfXiaoshiFun(){

		selfXiaoshi.gameObject.SetActive (false);
		Isroto = true;
		js = 1;
		state = true;
		point.gameObject.SetActive (true);
		roto.gameObject.SetActive (true);
	}

	void selfXiaoshiFun1(){
		selfXiaoshi3.gameObject.SetActive (false);
		point3.gameObject.SetActive (true);
		Isroto = false;
		IsPoint = true;
		// Starting position for point3, moving at 3 and 5 units per frame. Both axes reverse after
		// 21 frames (js ≈ -38, jsy ≈ -104.1) and then every 41 frames (≈ 85, 100.9), so the
		// pointer slides back and forth along one straight line.
		js = 24.99987f;
		jsy = 0.9f;
		state = true;
		state1 = true;
	}

	void selfXiaoshiFun2(){
		nextGuild (4);
	}

	void selfXiaoshiFun3(){
		nextGuild (5);
	}

	/// <summary>
	/// Ends the tutorial: saves NewGuild, hides obj and notifies touch.
	/// </summary>
	void selfXiaoshiFun4(){
		
		PlayerPrefs.SetInt("NewGuild",10);
		obj.SetActive (false);
        touch.GuildFinish();
	}

	void selfXiaoshiFun5(){
		nextGuild (7);
	}

	void selfXiaoshiFun6(){
		nextGuild (10);
	}

	void selfXiaoshiFun7(){
		nextGuild (13);
	}

	/// <summary>
	/// Steps are fixed per frame, so animation speed follows the frame rate.
	/// </summary>
	void Update () {

		if (Isroto) {
			// The limit is checked before stepping, so scale swings between about 0.79 and 1.21,
			// about 40 frames each way.
			if (js > 1.2) {
				state = false;
			}
			if (js < 0.8f) {
				state = true;
			}
			if (state) {
				js = js + 0.01f;
			} else {
				js = js - 0.01f;
			}
			roto.transform.localScale = new Vector3 (js, js, 1);
		}
		// This branch takes priority, and IsMove is ignored while it runs.
		if (newXuhao == 2 && IsPoint) {
			if (js > 84) {
				state = true;
			}
			if (js < -36) {
				state = false;
			}
			if (state) {
				js = js - 3;
			} else {
				js = js + 3;
			}

			if (jsy > 100f) {
				state1 = true;
			}
			if (jsy < -100f) {
				state1 = false;
			}
			if (state1) {
				jsy = jsy - 5;
			} else {
				jsy = jsy + 5;
			}

			point3.transform.localPosition = new Vector3 (js, jsy, 0);
		} else if (IsMove) {
			// jsy swings symmetrically between -3.5 and 3.5 and is subtracted from the pointer's
			// current y, so the position oscillates around its start instead of drifting.
			if (jsy > 3f) {
				state1 = true;
			}
			if (jsy < -3f) {
				state1 = false;
			}
			if (state1) {
				jsy = jsy - 0.5f;
			} else {
				jsy = jsy + 0.5f;
			}
			if(point.IsActive()){
				Vector3 pos = point.transform.localPosition;
				point.transform.localPosition = new Vector3 (pos.x, pos.y-jsy, 0);
			}else if (point8.IsActive ()) {
				Vector3 pos = point8.transform.localPosition;
				point8.transform.localPosition = new Vector3 (pos.x, pos.y-jsy, 0);
			} else if (point13.IsActive ()) {
				Vector3 pos = point13.transform.localPosition;
				point13.transform.localPosition = new Vector3 (pos.x, pos.y-jsy, 0);
			} else if (point14.IsActive ()) {
				Vector3 pos = point14.transform.localPosition;
				point14.transform.localPosition = new Vector3 (pos.x, pos.y-jsy, 0);
			} else if (point16.IsActive ()) {
				Vector3 pos = point16.transform.localPosition;
				point16.transform.localPosition = new Vector3 (pos.x, pos.y-jsy, 0);
			} else if (point17.IsActive ()) {
				Vector3 pos = point17.transform.localPosition;
				point17.transform.localPosition = new Vector3 (pos.x, pos.y-jsy, 0);
			}
		} 

		// Shares js and state with the roto pulse above and uses the same 0.8 to 1.2 range.
		if (Ispoint5) {
			if (js > 1.2) {
				state = false;
			}
			if (js < 0.8f) {
				state = true;
			}
			if (state) {
				js = js + 0.01f;
			} else {
				js = js - 0.01f;
			}
			roto5.transform.localScale = new Vector3 (js, js, 1);

		}
	}


}
