/*
 * On every frame pushes one on/off state to the first six lightingLayer entries, chosen by the
 * first of isLight1, isLight2 and isLight3 that is set; obj2 needs at least six entries.
 */
using UnityEngine;

public class lightingController : MonoBehaviour {
	public lightingLayer[] obj2;
    private bool isLight1=false;
    public bool isLight2=false;
    public bool isLight3=false;
    // Use this for initialization
    void Start () {
	
	}
    public void RunOne()
    { 
        // isLight2 switches the lights on; isLight1 or isLight3 switch them off; with no flag set
        // the lights keep their state.
        if(isLight1)
        {
            isLight2 = false;
            for (int i = 0; i < 6; i++)
            {
                obj2[i].isState = isLight2;
            }
        }else if(isLight2)
        {
            isLight2 = true;
            for (int i = 0; i < 6; i++)
            {
                obj2[i].isState = isLight2;
            }
        }else if(isLight3)
        {
            isLight1 = false;
            isLight2 = false;
            for (int i = 0; i < 6; i++)
            {
                obj2[i].isState = isLight2;
            }
        }
    }
	// Update is called once per frame
	void Update () {
        RunOne();
	}
}
