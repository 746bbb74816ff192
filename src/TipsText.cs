using UnityEngine;
using UnityEngine.UI;

public class TipsText : MonoBehaviour
{
    private UnityEngine.Object tempObj;
    private UnityEngine.Object temp1Obj;
    private Vector3 offset = new Vector3();
    private int state = 0;
    private System.Random random;
    // Use this for initialization
    void Start()
    {

    }
    public void initData() {
        random = new System.Random(1000);
        tempObj = Resources.Load("prebat/Text");
        temp1Obj = Resources.Load("prebat/touchEffect1");
    }
    public void FlyTo(double showValue,Vector3 _pos,Transform canvasTf,float scale = 1f)
    {
        int x = RandomRange(1,30);
        int y = RandomRange(1,25);
        offset = new Vector3(x,y,0);
        GameObject temp = (GameObject)GameObject.Instantiate(tempObj);
        temp.transform.position = _pos;
        float x1 = UnityEngine.Screen.height / 1136f;
        float y1 = UnityEngine.Screen.width / 640f;
        float t = x1 > y1 ? x1 : y1;
        Text _text = temp.GetComponent<Text>();
        _text.transform.localScale = new Vector3(scale * 1.5f * t,scale * 1.5f * t);
        _text.text = ToolTest.HumanReadableFilesize(showValue) + "";
        temp.transform.SetParent(canvasTf);

        GameObject temp1 = (GameObject)GameObject.Instantiate(temp1Obj);
        temp1.transform.localPosition = _pos;
        temp1.transform.SetParent(canvasTf);
    }
    int RandomRange(int min, int max)
    {
        if (state == 2) return 0;
        return random.Next(min, max);
    }
    public void setState(int _state)
    {
        state = _state;

    }

}
