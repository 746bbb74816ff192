/*
 * Plays a level-up banner each time the object is enabled. The label slides in from the left while
 * a black backdrop fades up, waits, and slides out to the right while the backdrop fades. It then
 * hides the label and calls the callback given to setActionObj.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameLvUp : MonoBehaviour {
    GameObject lableObj;
    GameObject lableBg;
    bool leftMove = true;
    bool rightMove = false;
    int js = 0;
    System.Action m_action;

    void Start () {
		
	}
    void OnEnable()
    {
        lableBg = transform.Find("Image").gameObject;
        lableBg.transform.GetComponent<Image>().color =new Color(0f, 0f, 0f, 0f);
        lableObj = transform.Find("label").gameObject;
        lableObj.transform.localPosition = new Vector3(-572f, 120f, 0f);
        lableObj.transform.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        leftMove = true;
        rightMove = false;
        js = 0;
    }
    public void setActionObj(System.Action action)
    {
        m_action = action;
    }

    /// <summary>
    /// Movement is per frame: starting at x -572 and stepping 30, the label passes 0 after 20
    /// frames (x 28, backdrop alpha 0.2), holds 51 frames, then needs 23 more to reach 718. Its y
    /// snaps to 205.82 on the first step.
    /// </summary>
    void Update () {
        Vector3 pos = lableObj.transform.localPosition;
        if (pos.x <= 0 && leftMove)
        {
            Color cl = lableBg.transform.GetComponent<Image>().color;
            lableBg.transform.GetComponent<Image>().color= new Color(0, 0, 0, cl.a + 0.01f);
            lableObj.transform.localPosition = new Vector3(pos.x + 30f, 205.82f, 0);
            pos = lableObj.transform.localPosition;
            if (pos.x >= 0)
            {
                leftMove = false;
            }
        }
        else if (!leftMove && !rightMove)
        {
            js++;
            if (js > 50)
            {
                rightMove = true;
            }
        }
        else if(rightMove)
        {
            Color cl = lableBg.transform.GetComponent<Image>().color;
            lableBg.transform.GetComponent<Image>().color = new Color(0, 0, 0, cl.a - 0.01f);
            lableObj.transform.localPosition = new Vector3(pos.x + 30f, 205.82f, 0);
            pos = lableObj.transform.localPosition;
            if (pos.x >= 700)
            {
                // With the label off to the right, leftMove set matches no branch until OnEnable.
                leftMove = true;
                rightMove = false;
                lableObj.transform.GetComponent<Image>().color =new Color(1f, 1f, 1f, 0f);
                // setActionObj must have been called before this point.
                this.m_action();
            }
        }

    }
}
