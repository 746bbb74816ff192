/*
 * Fades in the fujiedian image once IsCallShow is set: after more than 360 Update calls it appears
 * at full alpha and fades out over about 143 frames. It then resets and hides, and the cycle
 * repeats while IsCallShow stays true.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoxELayer : MonoBehaviour {
	public bool IsCallShow = false;
	private bool isShow=false;
	public GameObject fujiedian;
	private bool state;
	private float js;
	private int timejiange =0;
	Color c;
	void Awake () 
	{
	}
	void Start()
	{
		js = 1;
		state = true;
		// The Color is a struct copy, so each changed alpha must be assigned back to the Image.
		c = fujiedian.GetComponent<Image>().color;
	}
	// Update is called once per frame
	void Update()
	{
		if(isShow)
		{
			fujiedian.SetActive(true);
			c.a -= 0.007f;
			fujiedian.GetComponent<Image>().color = c;
			if(c.a <= 0)
			{
				isShow = false;
				js = 1;
				state = true;
				timejiange = 0;
				// Alpha returns to 1 so the next cycle starts fully visible.
				c.a = 1;
				fujiedian.GetComponent<Image>().color = c;
				fujiedian.SetActive(false);
			}
		}
		else if(IsCallShow)
		{
			timejiange ++;
			if(timejiange > 360)
			{
				isShow = true;
			}
		}
	}
}
