/*
 * Opens the panel obj when the open button is clicked, pausing TouchTest and calling ShowCount on
 * the panel's RotaLayer. It also spins an optional child named guang by one degree per frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Openward : MonoBehaviour
{
    public Button open;
    public GameObject obj;
    TouchTest touch;
    GameObject chaObject;
    // Use this for initialization
    void Start()
    {
        touch = GameObject.Find("Canvas").GetComponent<TouchTest>();
        open.onClick.AddListener(() =>
        {
            // The step is read before nextGuide runs, so the checks below still see 7 after
            // advancing.
            int newStep = touch.newGuideObj.getNewGuideSteps();
            if (newStep==7)
            {
                int count = PlayerPrefs.GetInt("rotoCount");
                
                // GetInt returns 0 for a missing key, so rotoCount becomes at least 1 here.
                if(count<=0)
                {
                    PlayerPrefs.SetInt("rotoCount", 1);
                }
                touch.newGuideObj.nextGuide();

            }

            // A panel named Award ignores clicks at guide steps 11, 14 and 16.
            if (string.Compare(obj.name, "Award") == 0)
            {
                if (newStep == 11 || newStep == 14 || newStep == 16)
                    return;
            }
            js002.logEvent("Award_click");
            obj.SetActive(true);
            touch.StopRun();
            obj.GetComponent<RotaLayer>().ShowCount();
        });
        Transform child = this.transform.Find("guang");
        if (child != null)
        {
            chaObject = child.gameObject;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (chaObject != null)
        {
            Vector3 eulerAngles = chaObject.transform.eulerAngles;
            if (eulerAngles.z >= 360)
            {
                eulerAngles.z = 0;
            }
            eulerAngles.z += 1;
            chaObject.transform.eulerAngles = eulerAngles;
        }
    }
}
