/*
 * Animates two sprite groups, guanzhong1 and guanzhong2, each with children ren1 to ren5, in one
 * of two modes picked by setLv. Start places both groups and records every child's world Euler
 * angles. Update counts frames in js. Only on a frame where the mode differs from preState, it
 * restores those positions and angles and resets child alphas, then calls slowAction in mode 1 or
 * blockAction otherwise. Both actions bob the groups vertically in opposite directions, flip on a
 * shared upOrDown flag, and rock children on square-wave cycles of js; blockAction also flashes
 * shan1 and shan2 under ren1 and ren5 in fixed windows of a 50-frame cycle.
 */
using UnityEngine;

public class guanzhong : MonoBehaviour
{
	public GameObject guanzhong1;
	public GameObject guanzhong2;

	/// <summary>
	/// Frames per bob direction in slow mode: direction flips when js % 20 == 19, so each swing
	/// after the first lasts 20 frames.
	/// </summary>
	int slow = 20;
	/// <summary>
	/// Same for block mode: direction flips when js % 10 == 9, every 10 frames.
	/// </summary>
	int block = 10;
	/// <summary>
	/// Frame counter incremented at the top of every Update; all cycle timing below is taken modulo
	/// this value, and it is not reset when the mode changes.
	/// </summary>
	int js = 0;
	bool reversal;

	/// <summary>
	/// World Euler angles of guanzhong1's children captured in Start, written back on each mode
	/// change so rotation accumulated by rocking does not carry into the new mode.
	/// </summary>
	Vector3 guanzhong1Ren1Ang;
	Vector3 guanzhong1Ren2Ang;
	Vector3 guanzhong1Ren3Ang;
	Vector3 guanzhong1Ren4Ang;
	Vector3 guanzhong1Ren5Ang;

	Vector3 guanzhong2Ren1Ang;
	Vector3 guanzhong2Ren2Ang;
	Vector3 guanzhong2Ren3Ang;
	Vector3 guanzhong2Ren4Ang;
	Vector3 guanzhong2Ren5Ang;

	/// <summary>
	/// Mode seen on the previous frame; starting at 0 against state's initial 1 makes the first
	/// Update run the reset branch.
	/// </summary>
	int preState = 0;
	public bool isShow;

	/// <summary>
	/// 1 moves guanzhong1 up and guanzhong2 down, 2 the reverse; shared by both actions and kept
	/// across mode changes, so the first swing after a switch can be shorter than a full one.
	/// </summary>
	int upOrDown = 1;
	// Use this for initialization
	void Start ()
	{
		// Same positions the mode-change reset writes, so the first frame starts from this layout
		// either way.
		guanzhong1.transform.localPosition = new Vector3(0, -4.84f,9);
		guanzhong2.transform.localPosition = new Vector3(0, -5.03f,9);
	
		// Transform.Find searches direct children by name, so each group needs children named ren1
		// to ren5 here and in every per-frame lookup; a missing one throws on the gameObject
		// access.
		guanzhong1Ren1Ang = guanzhong1.transform.Find("ren1").gameObject.transform.eulerAngles;
		guanzhong1Ren2Ang = guanzhong1.transform.Find("ren2").gameObject.transform.eulerAngles;
		guanzhong1Ren3Ang = guanzhong1.transform.Find("ren3").gameObject.transform.eulerAngles;
		guanzhong1Ren4Ang = guanzhong1.transform.Find("ren4").gameObject.transform.eulerAngles;
		guanzhong1Ren5Ang = guanzhong1.transform.Find("ren5").gameObject.transform.eulerAngles;

		guanzhong2Ren1Ang = guanzhong2.transform.Find("ren1").gameObject.transform.eulerAngles;
		guanzhong2Ren2Ang = guanzhong2.transform.Find("ren2").gameObject.transform.eulerAngles;
		guanzhong2Ren3Ang = guanzhong2.transform.Find("ren3").gameObject.transform.eulerAngles;
		guanzhong2Ren4Ang = guanzhong2.transform.Find("ren4").gameObject.transform.eulerAngles;
		guanzhong2Ren5Ang = guanzhong2.transform.Find("ren5").gameObject.transform.eulerAngles;
	}

	/// <summary>
	/// 1 selects slowAction, 2 selects blockAction.
	/// </summary>
	int state = 1;
	public void setLv(int lv){
		// Levels 0 and 1 give slow mode; any other value, negatives included, gives block mode.
		// Only state changes here; the reset happens on the next Update.
		if (lv == 0 || lv == 1) {
			state = 1;
		} else {
			state = 2;
		}
	}

	// Update is called once per frame
	void Update ()
	{
		// Incremented before any action runs, so the first action call sees js == 1.
		js++;
		if (state == 1) {
			// Runs once per mode change: positions and angles go back to their starting values so
			// bobbing and rocking from the previous mode do not carry over.
			if (state != preState) {
				guanzhong1.transform.localPosition = new Vector3 (0, -4.84f, 9);
				guanzhong2.transform.localPosition = new Vector3 (0, -5.03f, 9);

				guanzhong1.transform.Find ("ren1").gameObject.transform.eulerAngles = guanzhong1Ren1Ang;
				guanzhong1.transform.Find ("ren2").gameObject.transform.eulerAngles = guanzhong1Ren2Ang;
				guanzhong1.transform.Find ("ren3").gameObject.transform.eulerAngles = guanzhong1Ren3Ang;
				guanzhong1.transform.Find ("ren4").gameObject.transform.eulerAngles = guanzhong1Ren4Ang;
				guanzhong1.transform.Find ("ren5").gameObject.transform.eulerAngles = guanzhong1Ren5Ang;

				guanzhong2.transform.Find ("ren1").gameObject.transform.eulerAngles = guanzhong2Ren1Ang;
				guanzhong2.transform.Find ("ren2").gameObject.transform.eulerAngles = guanzhong2Ren2Ang;
				guanzhong2.transform.Find ("ren3").gameObject.transform.eulerAngles = guanzhong2Ren3Ang;
				guanzhong2.transform.Find ("ren4").gameObject.transform.eulerAngles = guanzhong2Ren4Ang;
				guanzhong2.transform.Find ("ren5").gameObject.transform.eulerAngles = guanzhong2Ren5Ang;

				// In slow mode ren5 and all four shan sprites are fully transparent; slowAction
				// never changes their alpha, so they stay hidden for the whole mode.
				guanzhong1.transform.Find ("ren5").GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 0);
				guanzhong1.transform.Find ("ren5").Find ("shan1").GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 0);
				guanzhong1.transform.Find ("ren5").Find ("shan2").GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 0);

				guanzhong2.transform.Find ("ren5").GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 0);
				guanzhong2.transform.Find ("ren5").Find ("shan1").GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 0);
				guanzhong2.transform.Find ("ren5").Find ("shan2").GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 0);

				guanzhong1.transform.Find ("ren1").Find ("shan1").GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 0);
				guanzhong1.transform.Find ("ren1").Find ("shan2").GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 0);

				guanzhong2.transform.Find ("ren1").Find ("shan1").GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 0);
				guanzhong2.transform.Find ("ren1").Find ("shan2").GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 0);
			}
			slowAction ();
		} else {
			if (state != preState) {
				guanzhong1.transform.localPosition = new Vector3 (0, -4.84f, 9);
				guanzhong2.transform.localPosition = new Vector3 (0, -5.03f, 9);

				guanzhong1.transform.Find ("ren1").gameObject.transform.eulerAngles = guanzhong1Ren1Ang;
				guanzhong1.transform.Find ("ren2").gameObject.transform.eulerAngles = guanzhong1Ren2Ang;
				guanzhong1.transform.Find ("ren3").gameObject.transform.eulerAngles = guanzhong1Ren3Ang;
				guanzhong1.transform.Find ("ren4").gameObject.transform.eulerAngles = guanzhong1Ren4Ang;
				guanzhong1.transform.Find ("ren5").gameObject.transform.eulerAngles = guanzhong1Ren5Ang;

				guanzhong2.transform.Find ("ren1").gameObject.transform.eulerAngles = guanzhong2Ren1Ang;
				guanzhong2.transform.Find ("ren2").gameObject.transform.eulerAngles = guanzhong2Ren2Ang;
				guanzhong2.transform.Find ("ren3").gameObject.transform.eulerAngles = guanzhong2Ren3Ang;
				guanzhong2.transform.Find ("ren4").gameObject.transform.eulerAngles = guanzhong2Ren4Ang;
				guanzhong2.transform.Find ("ren5").gameObject.transform.eulerAngles = guanzhong2Ren5Ang;

				// Block mode shows ren5 at full alpha, while the shan sprites start hidden and
				// appear only during blockAction's flash windows.
				guanzhong1.transform.Find ("ren5").GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 255 / 255.0f);
				guanzhong1.transform.Find ("ren5").Find ("shan1").GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 0);
				guanzhong1.transform.Find ("ren5").Find ("shan2").GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 0);

				guanzhong2.transform.Find ("ren5").GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 255 / 255.0f);
				guanzhong2.transform.Find ("ren5").Find ("shan1").GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 0);
				guanzhong2.transform.Find ("ren5").Find ("shan2").GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 0);

				guanzhong1.transform.Find ("ren1").Find ("shan1").GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 0);
				guanzhong1.transform.Find ("ren1").Find ("shan2").GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 0);

				guanzhong2.transform.Find ("ren1").Find ("shan1").GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 0);
				guanzhong2.transform.Find ("ren1").Find ("shan2").GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 0);
			}
			blockAction ();
		}
		// Recorded after the branch so the reset is skipped next frame unless setLv changed state
		// in between.
		preState = state;

	}
	void blockAction(){
		// Example with block = 10: flips happen at js 9, 19, 29 and so on. Starting at js 1 in
		// this mode, the first swing lasts 8 frames and each later one 10.
		if(js % block == block -1)
		{
			upOrDown = upOrDown == 1 ? 2 : 1;
		}
		
		// At 0.03 units of world y per frame, a 10-frame swing shifts each group 0.3 units, with
		// the two groups moving in opposite directions.
		if(upOrDown == 1)
		{
			Vector3 pos = guanzhong1.transform.position;
			pos.y += 0.03f;
			guanzhong1.transform.position = pos;
			pos = guanzhong2.transform.position;
			pos.y -= 0.03f;
			guanzhong2.transform.position = pos;

		}else if(upOrDown == 2)
		{
			Vector3 pos = guanzhong1.transform.position;
			pos.y -= 0.03f;
			guanzhong1.transform.position = pos;
			pos = guanzhong2.transform.position;
			pos.y += 0.03f;
			guanzhong2.transform.position = pos;
		}

		// Children are looked up again on every call rather than cached.
		GameObject guanzhongRen1 = guanzhong1.transform.Find ("ren1").gameObject;
		GameObject guanzhongRen2 = guanzhong1.transform.Find ("ren2").gameObject;
		GameObject guanzhongRen3 = guanzhong1.transform.Find ("ren3").gameObject;
		GameObject guanzhongRen4 = guanzhong1.transform.Find ("ren4").gameObject;
		GameObject guanzhongRen5 = guanzhong1.transform.Find ("ren5").gameObject;

		// Square wave on js % 24: z gains 1.5 degrees for 12 frames, then loses 1.5 for 12, so
		// ren1 swings through 18 degrees and returns to its start each 24-frame cycle.
		if (js % 24 < 12) {
			Vector3 pos = guanzhongRen1.transform.eulerAngles;
			pos.z += 1.5f;
			guanzhongRen1.transform.eulerAngles = pos;
		} else {
			Vector3 pos = guanzhongRen1.transform.eulerAngles;
			pos.z -= 1.5f;
			guanzhongRen1.transform.eulerAngles = pos;
		}
		// The other children use periods 22, 26, 20 and 24 with their own steps, so they drift out
		// of phase with each other; ren2 swings 1.1 × 11 = 12.1 degrees.
		if (js % 22 < 11) {
			Vector3 pos = guanzhongRen2.transform.eulerAngles;
			pos.z += 1.1f;
			guanzhongRen2.transform.eulerAngles = pos;
		} else {
			Vector3 pos = guanzhongRen2.transform.eulerAngles;
			pos.z -= 1.1f;
			guanzhongRen2.transform.eulerAngles = pos;
		}
		// ren3 turns the opposite way first, so it moves against its neighbours; 1.3 × 13 = 16.9
		// degrees per half-cycle.
		if (js % 26 < 13) {
			Vector3 pos = guanzhongRen3.transform.eulerAngles;
			pos.z -= 1.3f;
			guanzhongRen3.transform.eulerAngles = pos;
		} else {
			Vector3 pos = guanzhongRen3.transform.eulerAngles;
			pos.z += 1.3f;
			guanzhongRen3.transform.eulerAngles = pos;
		}
		// ren4 swings 1.4 × 10 = 14 degrees per half-cycle.
		if (js % 20 < 10) {
			Vector3 pos = guanzhongRen4.transform.eulerAngles;
			pos.z += 1.4f;
			guanzhongRen4.transform.eulerAngles = pos;
		} else {
			Vector3 pos = guanzhongRen4.transform.eulerAngles;
			pos.z -= 1.4f;
			guanzhongRen4.transform.eulerAngles = pos;
		}
		// ren5 shares ren1's 24-frame period at 1.4 degrees per frame, swinging 16.8 degrees.
		if (js % 24 < 12) {
			Vector3 pos = guanzhongRen5.transform.eulerAngles;
			pos.z += 1.4f;
			guanzhongRen5.transform.eulerAngles = pos;
		} else {
			Vector3 pos = guanzhongRen5.transform.eulerAngles;
			pos.z -= 1.4f;
			guanzhongRen5.transform.eulerAngles = pos;
		}

		GameObject guanzhongRen1shan1 = guanzhongRen1.transform.Find ("shan1").gameObject;
		GameObject guanzhongRen1shan2 = guanzhongRen1.transform.Find ("shan2").gameObject;

		// Flash window is js % 50 of 47, 48 or 49, three frames. Each frame grows shan1 by 0.15
		// and shan2 by 0.05 from their current scale at full alpha, so shan1 goes 0.65, 0.80, 0.95
		// and shan2 0.20, 0.25, 0.30.
		if (js % 50 > 46) {
			Vector3 scale = guanzhongRen1shan1.transform.localScale;
			scale.x += 0.15f;
			scale.y += 0.15f;
			guanzhongRen1shan1.transform.localScale = scale;
			scale = guanzhongRen1shan2.transform.localScale;
			scale.x += 0.05f;
			scale.y += 0.05f;
			guanzhongRen1shan2.transform.localScale = scale;
			guanzhongRen1shan1.transform.GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 255 / 255.0f);
			guanzhongRen1shan2.transform.GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 255 / 255.0f);
		}
		else {
			// Outside the window both are snapped to base scales 0.5 and 0.15 and hidden every
			// frame, which is why each flash restarts from the same size.
			guanzhongRen1shan1.transform.localScale = new Vector3 (0.5f, 0.5f, 1);
			guanzhongRen1shan1.transform.GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 0);
			guanzhongRen1shan2.transform.localScale = new Vector3 (0.15f, 0.15f, 1);
			guanzhongRen1shan2.transform.GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 0);
		}

		GameObject guanzhongRen5shan1 = guanzhongRen5.transform.Find ("shan1").gameObject;
		GameObject guanzhongRen5shan2 = guanzhongRen5.transform.Find ("shan2").gameObject;

		// ren5's flash covers js % 50 from 11 to 14, four frames, offset from ren1's window; shan1
		// reaches 1.10 and shan2 0.35.
		if (js % 50 > 10 && js % 50 < 15) {
			Vector3 scale = guanzhongRen5shan1.transform.localScale;
			scale.x += 0.15f;
			scale.y += 0.15f;
			guanzhongRen5shan1.transform.localScale = scale;
			scale = guanzhongRen5shan2.transform.localScale;
			scale.x += 0.05f;
			scale.y += 0.05f;
			guanzhongRen5shan2.transform.localScale = scale;
			guanzhongRen5shan1.transform.GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 255 / 255.0f);
			guanzhongRen5shan2.transform.GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 255 / 255.0f);
		}
		else {
			guanzhongRen5shan1.transform.localScale = new Vector3 (0.5f, 0.5f, 1);
			guanzhongRen5shan1.transform.GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 0);
			guanzhongRen5shan2.transform.localScale = new Vector3 (0.15f, 0.15f, 1);
			guanzhongRen5shan2.transform.GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 0);
		}

		// guanzhong2's children get the same periods and steps, in phase with guanzhong1's.
		GameObject guanzhong2Ren1 = guanzhong2.transform.Find ("ren1").gameObject;
		GameObject guanzhong2Ren2 = guanzhong2.transform.Find ("ren2").gameObject;
		GameObject guanzhong2Ren3 = guanzhong2.transform.Find ("ren3").gameObject;
		GameObject guanzhong2Ren4 = guanzhong2.transform.Find ("ren4").gameObject;
		GameObject guanzhong2Ren5 = guanzhong2.transform.Find ("ren5").gameObject;

		if (js % 24 < 12) {
			Vector3 pos = guanzhong2Ren1.transform.eulerAngles;
			pos.z += 1.5f;
			guanzhong2Ren1.transform.eulerAngles = pos;
		} else {
			Vector3 pos = guanzhong2Ren1.transform.eulerAngles;
			pos.z -= 1.5f;
			guanzhong2Ren1.transform.eulerAngles = pos;
		}
		if (js % 22 < 11) {
			Vector3 pos = guanzhong2Ren2.transform.eulerAngles;
			pos.z += 1.1f;
			guanzhong2Ren2.transform.eulerAngles = pos;
		} else {
			Vector3 pos = guanzhong2Ren2.transform.eulerAngles;
			pos.z -= 1.1f;
			guanzhong2Ren2.transform.eulerAngles = pos;
		}
		if (js % 26 < 13) {
			Vector3 pos = guanzhong2Ren3.transform.eulerAngles;
			pos.z -= 1.3f;
			guanzhong2Ren3.transform.eulerAngles = pos;
		} else {
			Vector3 pos = guanzhong2Ren3.transform.eulerAngles;
			pos.z += 1.3f;
			guanzhong2Ren3.transform.eulerAngles = pos;
		}
		if (js % 20 < 10) {
			Vector3 pos = guanzhong2Ren4.transform.eulerAngles;
			pos.z += 1.4f;
			guanzhong2Ren4.transform.eulerAngles = pos;
		} else {
			Vector3 pos = guanzhong2Ren4.transform.eulerAngles;
			pos.z -= 1.4f;
			guanzhong2Ren4.transform.eulerAngles = pos;
		}
		if (js % 24 < 12) {
			Vector3 pos = guanzhong2Ren5.transform.eulerAngles;
			pos.z += 1.4f;
			guanzhong2Ren5.transform.eulerAngles = pos;
		} else {
			Vector3 pos = guanzhong2Ren5.transform.eulerAngles;
			pos.z -= 1.4f;
			guanzhong2Ren5.transform.eulerAngles = pos;
		}

		GameObject guanzhong2Ren1Shan1 = guanzhong2Ren1.transform.Find ("shan1").gameObject;
		GameObject guanzhong2Ren1Shan2 = guanzhong2Ren1.transform.Find ("shan2").gameObject;
		
		// guanzhong2's ren1 flashes for js % 50 from 0 to 3, four frames, so its flash follows
		// guanzhong1's ren1 flash at 47 to 49.
		if (js % 50 < 4) {
			Vector3 scale = guanzhong2Ren1Shan1.transform.localScale;
			scale.x += 0.15f;
			scale.y += 0.15f;
			guanzhong2Ren1Shan1.transform.localScale = scale;
			scale = guanzhong2Ren1Shan2.transform.localScale;
			scale.x += 0.05f;
			scale.y += 0.05f;
			guanzhong2Ren1Shan2.transform.localScale = scale;
			guanzhong2Ren1Shan1.transform.GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 255 / 255.0f);
			guanzhong2Ren1Shan2.transform.GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 255 / 255.0f);
		}
		else {
			guanzhong2Ren1Shan1.transform.localScale = new Vector3 (0.5f, 0.5f, 1);
			guanzhong2Ren1Shan1.transform.GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 0);
			guanzhong2Ren1Shan2.transform.localScale = new Vector3 (0.15f, 0.15f, 1);
			guanzhong2Ren1Shan2.transform.GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 0);
		}

		GameObject guanzhong2Ren5Shan1 = guanzhong2Ren5.transform.Find ("shan1").gameObject;
		GameObject guanzhong2Ren5Shan2 = guanzhong2Ren5.transform.Find ("shan2").gameObject;
		
		// guanzhong2's ren5 flashes for js % 50 from 31 to 35, five frames, so shan1 grows to 1.25
		// and shan2 to 0.40 before the reset.
		if (js % 50 > 30 && js % 50 < 36) {
			Vector3 scale = guanzhong2Ren5Shan1.transform.localScale;
			scale.x += 0.15f;
			scale.y += 0.15f;
			guanzhong2Ren5Shan1.transform.localScale = scale;
			scale = guanzhong2Ren5Shan2.transform.localScale;
			scale.x += 0.05f;
			scale.y += 0.05f;
			guanzhong2Ren5Shan2.transform.localScale = scale;
			guanzhong2Ren5Shan1.transform.GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 255 / 255.0f);
			guanzhong2Ren5Shan2.transform.GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 255 / 255.0f);
		}
		else {
			guanzhong2Ren5Shan1.transform.localScale = new Vector3 (0.5f, 0.5f, 1);
			guanzhong2Ren5Shan1.transform.GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 0);
			guanzhong2Ren5Shan2.transform.localScale = new Vector3 (0.15f, 0.15f, 1);
			guanzhong2Ren5Shan2.transform.GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 255 / 255.0f, 255 / 255.0f, 0);
		}
	}

	/// <summary>
	/// Slow-mode counterpart of blockAction, with smaller steps, longer periods, no flashes and no
	/// rocking of ren5.
	/// </summary>
	void slowAction(){
		// With slow = 20, flips happen on frames where js % 20 == 19.
		if(js % slow == slow - 1)
		{
			upOrDown = upOrDown == 1 ? 2 : 1;
		}
		// 0.003 units per frame over a 20-frame swing moves each group 0.06 units, a fifth of
		// block mode's 0.3.
		if(upOrDown == 1)
		{
			Vector3 pos = guanzhong1.transform.position;
			pos.y += 0.003f;
			guanzhong1.transform.position = pos;
			pos = guanzhong2.transform.position;
			pos.y -= 0.003f;
			guanzhong2.transform.position = pos;
			
		}else if(upOrDown == 2)
		{
			Vector3 pos = guanzhong1.transform.position;
			pos.y -= 0.003f;
			guanzhong1.transform.position = pos;
			pos = guanzhong2.transform.position;
			pos.y += 0.003f;
			guanzhong2.transform.position = pos;
		}
		
		// Only ren1 to ren4 are fetched; ren5 keeps the angle restored at the mode change.
		GameObject guanzhongRen1 = guanzhong1.transform.Find ("ren1").gameObject;
		GameObject guanzhongRen2 = guanzhong1.transform.Find ("ren2").gameObject;
		GameObject guanzhongRen3 = guanzhong1.transform.Find ("ren3").gameObject;
		GameObject guanzhongRen4 = guanzhong1.transform.Find ("ren4").gameObject;
		
		// Periods 60, 62, 64 and 66 with 0.1-degree steps: ren1 swings 0.1 × 30 = 3 degrees per
		// half-cycle and returns every 60 frames.
		if (js % 60 < 30) {
			Vector3 pos = guanzhongRen1.transform.eulerAngles;
			pos.z += 0.1f;
			guanzhongRen1.transform.eulerAngles = pos;
		} else {
			Vector3 pos = guanzhongRen1.transform.eulerAngles;
			pos.z -= 0.1f;
			guanzhongRen1.transform.eulerAngles = pos;
		}
		if (js % 62 < 31) {
			Vector3 pos = guanzhongRen2.transform.eulerAngles;
			pos.z += 0.1f;
			guanzhongRen2.transform.eulerAngles = pos;
		} else {
			Vector3 pos = guanzhongRen2.transform.eulerAngles;
			pos.z -= 0.1f;
			guanzhongRen2.transform.eulerAngles = pos;
		}
		// As in block mode, ren3 turns opposite to the others first.
		if (js % 64 < 32) {
			Vector3 pos = guanzhongRen3.transform.eulerAngles;
			pos.z -= 0.1f;
			guanzhongRen3.transform.eulerAngles = pos;
		} else {
			Vector3 pos = guanzhongRen3.transform.eulerAngles;
			pos.z += 0.1f;
			guanzhongRen3.transform.eulerAngles = pos;
		}
		if (js % 66 < 33) {
			Vector3 pos = guanzhongRen4.transform.eulerAngles;
			pos.z += 0.1f;
			guanzhongRen4.transform.eulerAngles = pos;
		} else {
			Vector3 pos = guanzhongRen4.transform.eulerAngles;
			pos.z -= 0.1f;
			guanzhongRen4.transform.eulerAngles = pos;
		}
		
		
		// guanzhong2's ren1 to ren4 repeat the same cycles in phase with guanzhong1's.
		GameObject guanzhong2Ren1 = guanzhong2.transform.Find ("ren1").gameObject;
		GameObject guanzhong2Ren2 = guanzhong2.transform.Find ("ren2").gameObject;
		GameObject guanzhong2Ren3 = guanzhong2.transform.Find ("ren3").gameObject;
		GameObject guanzhong2Ren4 = guanzhong2.transform.Find ("ren4").gameObject;
		
		if (js % 60 < 30) {
			Vector3 pos = guanzhong2Ren1.transform.eulerAngles;
			pos.z += 0.1f;
			guanzhong2Ren1.transform.eulerAngles = pos;
		} else {
			Vector3 pos = guanzhong2Ren1.transform.eulerAngles;
			pos.z -= 0.1f;
			guanzhong2Ren1.transform.eulerAngles = pos;
		}
		if (js % 62 < 31) {
			Vector3 pos = guanzhong2Ren2.transform.eulerAngles;
			pos.z += 0.1f;
			guanzhong2Ren2.transform.eulerAngles = pos;
		} else {
			Vector3 pos = guanzhong2Ren2.transform.eulerAngles;
			pos.z -= 0.1f;
			guanzhong2Ren2.transform.eulerAngles = pos;
		}
		if (js % 64 < 32) {
			Vector3 pos = guanzhong2Ren3.transform.eulerAngles;
			pos.z -= 0.1f;
			guanzhong2Ren3.transform.eulerAngles = pos;
		} else {
			Vector3 pos = guanzhong2Ren3.transform.eulerAngles;
			pos.z += 0.1f;
			guanzhong2Ren3.transform.eulerAngles = pos;
		}
		if (js % 66 < 33) {
			Vector3 pos = guanzhong2Ren4.transform.eulerAngles;
			pos.z += 0.1f;
			guanzhong2Ren4.transform.eulerAngles = pos;
		} else {
			Vector3 pos = guanzhong2Ren4.transform.eulerAngles;
			pos.z -= 0.1f;
			guanzhong2Ren4.transform.eulerAngles = pos;
		}
	}
}
