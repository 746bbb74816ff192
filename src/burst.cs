/*
 * Plays a one-shot effect each time the object is enabled: two tinted sprites grow by 0.2 scale
 * per frame from 0.5, fade once scale reaches 2, and the object then disables itself.
 */
using UnityEngine;

public class burst : MonoBehaviour
{
	public GameObject burst1;
	public GameObject burst2;
	bool isState;
	float scaleValue = 0.5f;
	float colorValue = 0.5f;
	// Use this for initialization
	void Start ()
	{
	
	}

	void OnEnable()
	{
		burst1.transform.GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 0.73f, 0.73f, 0.5f);
		burst2.transform.GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 0.73f, 0.73f, 0.5f);
		burst1.SetActive (true);
		burst2.SetActive (true);
		scaleValue = 0.5f;
		colorValue = 0.5f;
		// Reset on every enable, so each re-enable replays the effect from scale 0.5 and alpha
		// 0.5.
		isState = true;
	}
	// Update is called once per frame
	void Update ()
	{
		if (isState == true) {
			scaleValue = scaleValue + 0.2f;
			if (burst1 != null) {
				burst1.transform.localScale = new Vector3 (scaleValue, scaleValue, 1);
			}
			if (burst2 != null) {
				burst2.transform.localScale = new Vector3 (scaleValue, scaleValue, 1);
			}
			// Scale reaches 2.1 on the eighth frame and keeps growing; alpha then drops 0.04 per
			// frame from 0.5, reaching about -0.02 on the thirteenth frame and ending the effect.
			if (scaleValue >= 2)
			{
				colorValue = colorValue - 0.04f;
				if(burst1 != null){
					burst1.transform.GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 0.73f, 0.73f, colorValue);
					if(colorValue <= 0){
						isState = false;
					}
				}
				if(burst2 != null){
					burst2.transform.GetComponent<SpriteRenderer> ().color = new Color (255 / 255.0f, 0.73f, 0.73f, colorValue);
					if(colorValue <= 0){
						isState = false;
					}
				}
				// This check sits outside the null guards, so the object still disables itself
				// when both sprites are null.
				if(colorValue <= 0){
					gameObject.SetActive (false);
				}
			}
		}
	}
}
