/*
 * Slides one randomly chosen child image across the screen as a banner. payMoveLable places it off
 * to the left and makes it opaque. Update then moves it right 30 units per frame to the centre,
 * holds it there for about fifty frames, moves it on past x 700 and makes it transparent again.
 * leftMove, js and rightMove step through these three phases, and isBofang marks a run in
 * progress.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoveLabel : MonoBehaviour {
    private int js;
    private bool isBofang ;
    private bool leftMove;
    private bool rightMove;
    private GameObject lableObj;
    System.Random rand;
	// Use this for initialization
	void Start () {
        rand = new System.Random((int)System.DateTime.Now.Ticks);
	}
	
	// Update is called once per frame
	void Update () {
	    if(isBofang)
        {
            Vector3 pos = lableObj.transform.localPosition;
            // Starting from x -700, it takes 24 steps to reach x 20, which ends the left phase.
            if (pos.x <= 0&& leftMove)
            {
                lableObj.transform.localPosition = new Vector3(pos.x + 30, 205.82f, 0);
                pos = lableObj.transform.localPosition;
                if (pos.x >= 0)
                    leftMove = false;
                
            }
            else if (!leftMove&&!rightMove)
            {
                js++;
                if(js>50)
                {
                    rightMove = true;
                }
            }
            else if (rightMove)
            {
                lableObj.transform.localPosition = new Vector3(pos.x + 30, 205.82f, 0);
                pos = lableObj.transform.localPosition;
                if (pos.x >= 700)
                {
                    leftMove = false;
                    rightMove = false;
                    isBofang = false;
                    lableObj.transform.GetComponent<Image>().color = new Color(1, 1, 1, 0);
                }
            }
            

        }
	}
    public void payMoveLable()
    {
        if (isBofang)
            return;
        // Next(0, 9) gives an index from 0 to 8, so at least nine children are needed.
        int rs = rand.Next(0, 9);
        lableObj = this.transform.GetChild(rs).gameObject;
        lableObj.transform.localPosition = new Vector3(-700, 205.82f, 0) ;
        lableObj.transform.GetComponent<Image>().color=new Color(1,1,1,1);
        leftMove = true;
        isBofang = true;
        js = 0;
        
    }
}
