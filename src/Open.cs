/*
 * Opens a panel on button press unless the tutorial step from the Canvas TouchTest forbids it, and
 * keeps an optional child named guang turning. The handler reads the step, advances the tutorial
 * at step 16, logs Sign_click, shows the panel and calls StopRun.
 */
using UnityEngine;
using UnityEngine.UI;

public class Open : MonoBehaviour
{
    public Button open;
    public GameObject obj;
    TouchTest touch;

    private GameObject chaObject;

    // Use this for initialization
    void Start()
    {
        touch = GameObject.Find("Canvas").GetComponent<TouchTest>();
        open.onClick.AddListener(delegate ()
        {
            int steps = touch.newGuideObj.getNewGuideSteps();
            Debug.Log("obj.name:" + obj.name);
            Debug.Log("steps:" + steps);
            // The panel named GameSet stays shut at steps 7, 11, 14 and 16, so for it step 16
            // returns before the tutorial is advanced.
            if (string.Compare(obj.name, "GameSet") == 0)
            {
                if (steps == 7 || steps == 11 || steps == 14 || steps == 16)
                {
                    return;
                }
            }
            if (steps == 16)
            {
                touch.newGuideObj.nextGuide();
            }
            js002.logEvent("Sign_click");
            obj.SetActive(true);
            touch.StopRun();
        });
        Transform t = transform.Find("guang");
        if (t != null)
            chaObject = t.gameObject;
    }

    void Update()
    {
        if (chaObject != null)
        {
            Vector3 angles = chaObject.transform.eulerAngles;
            if (angles.z >= 360)
                angles.z = 0;
            // One degree per frame, so the turning speed follows the frame rate.
            angles.z++;
            chaObject.transform.eulerAngles = angles;
        }
    }
}
