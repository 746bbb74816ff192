/*
 * Plays a frame-driven banner on each enable. The label slides in from x -572 to the centre while
 * a black backdrop fades in, holds, then slides out to the right while the backdrop fades out.
 * Once the label reaches x 700 it is made transparent and the callback from setActionObj runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartBoos : MonoBehaviour {
    GameObject lableObj;
    GameObject lableBg;
    bool leftMove = true;
    bool rightMove = false;
    int js = 0;
    System.Action m_action;
    // Use this for initialization
    void Start () {

    }
    private void OnEnable()
    {
        lableBg = transform.Find("Image").gameObject;
        lableBg.transform.GetComponent<Image>().color = new Color(0, 0, 0, 0);
        lableObj = transform.Find("label").gameObject;
        // Update replaces the y of 120 with 205.82 on its first step.
        lableObj.transform.localPosition = new Vector3(-572, 120, 0);
        lableObj.transform.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        leftMove = true;
        rightMove = false;
        js = 0;
    }
    public void setActionObj(System.Action action) {
        m_action = action;
    }

    // Update is called once per frame
    void Update () {
        Vector3 pos = lableObj.transform.localPosition;
        // The label moves 30 units per frame, so it goes from -572 to 28 in 20 frames, and the
        // backdrop alpha ends near 0.2.
        if (pos.x <= 0 && leftMove) {
            Color c = lableBg.transform.GetComponent<Image>().color;
            lableBg.transform.GetComponent<Image>().color = new Color(0, 0, 0, c.a + 0.01f);
            lableObj.transform.localPosition = new Vector3(pos.x + 30, 205.82f, 0);

            pos = lableObj.transform.localPosition;
            if (pos.x >= 0) {
                leftMove = false;
            }
        }else if (!leftMove && !rightMove) {
            js++;
            // The hold lasts 151 frames, so its duration depends on frame rate.
            if (js > 150) {
                rightMove = true;
            }
        }else if(rightMove){
            Color c = lableBg.transform.GetComponent<Image>().color;
            lableBg.transform.GetComponent<Image>().color = new Color(0, 0, 0, c.a - 0.01f);
            lableObj.transform.localPosition = new Vector3(pos.x+30, 205.82f, 0);

            pos = lableObj.transform.localPosition;
            if (pos.x >= 700) {
                // With the label off to the right, leftMove set matches no branch until OnEnable.
                leftMove = true;
                rightMove = false;
                lableObj.transform.GetComponent<Image>().color = new Color(1, 1, 1, 0);
                // setActionObj must have been called before this point.
                m_action();
            }
        }
    }
}
