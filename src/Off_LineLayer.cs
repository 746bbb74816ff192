/*
 * Shows an offline-earnings popup. initData sets the reward to 10 per unit of timestamp and
 * displays it, while Start pauses TouchTest and wires the buttons. Either collect button adds the
 * reward to touch.load.maxValue, saves it and closes the popup, which resumes TouchTest.
 */
using UnityEngine;
using UnityEngine.UI;

public class Off_LineLayer : MonoBehaviour
{
    public bool IsShow;
    public Text introduction;
    public Text moneyCount;
    public Button get;
    public Button getx2;
    public Button close;
    public GameObject obj;
    private TouchTest touch;
    private int _Times;
    private string _introduction = "你可以获得离线收益<美元";
    private int _moneyCount=10;
    // Use this for initialization
    void Start()
    {
        touch = GameObject.Find("Canvas").GetComponent<TouchTest>();
        touch.StopRun();
        get.onClick.AddListener(() =>
        {
            js002.logEvent("OffLine_1");
            GetMoney(1);
        });
        getx2.onClick.AddListener(() =>
        {
            js002.logEvent("OffLine_2");
            js002.showVideo();
            // The doubled reward is added right after the showVideo call, in the same click.
            GetMoney(2);
        });
        close.onClick.AddListener(() =>
        {
            CloseNode();
        });
    }
    public void initData(int timestamp)
    {
        _Times = timestamp;
        Debug.Log("timestamp:"+timestamp);
        get.gameObject.SetActive(false);
        // For example, a timestamp of 360 gives 10 * 360 = 3600, which is formatted by
        // ToolTest.HumanReadableFilesize.
        introduction.text = "YOU'VE EARNED " + ToolTest.HumanReadableFilesize(_moneyCount * _Times);
        moneyCount.text = ToolTest.HumanReadableFilesize(_moneyCount * _Times);
        // The single-reward button stays hidden for 4 seconds until ShowGet reveals it.
        Invoke("ShowGet", 4);
    }
    void ShowGet()
    {
        get.gameObject.SetActive(true);
        introduction.text = "YOU'VE EARNED " + ToolTest.HumanReadableFilesize(_moneyCount * _Times);
        moneyCount.text = ToolTest.HumanReadableFilesize(_moneyCount * _Times);
    }
    void GetMoney(int doubleCount)
    {
        touch.load.maxValue += _moneyCount * _Times * doubleCount;
        // The new total is saved as a float under the key maxValue.
        touch.load.saveData("maxValue", (float)touch.load.maxValue);
        touch.maxLabel.text = ToolTest.HumanReadableFilesize(touch.load.maxValue);
        touch.UseOffLine();
        CloseNode();
    }
    void CloseNode()
    {
        obj.SetActive(false);
        touch.GoonRun();
    }
    // Update is called once per frame
    void Update()
    {
        if(IsShow)
        {
            
        }
    }
}
