/*
 * Spawns a floating value text and a touch effect at a position on the canvas. initData must run
 * before FlyTo, because it loads both prefabs from Resources and creates the random source.
 */
using UnityEngine;
using UnityEngine.UI;

public class TipsText : MonoBehaviour
{
    private UnityEngine.Object textPrefab;
    private UnityEngine.Object effectPrefab;
    private Vector3 offset = new Vector3();
    private int state = 0;
    private System.Random random;
    // Use this for initialization
    void Start()
    {

    }
    public void initData() {
        // The fixed seed makes the offsets repeat in the same order every run.
        random = new System.Random(1000);
        textPrefab = Resources.Load("prebat/Text");
        effectPrefab = Resources.Load("prebat/touchEffect1");
    }
    public void FlyTo(double showValue,Vector3 _pos,Transform canvasTf,float scale = 1f)
    {
        int x = RandomRange(1,30);
        int y = RandomRange(1,25);
        offset = new Vector3(x,y,0);
        GameObject textObj = (GameObject)GameObject.Instantiate(textPrefab);
        textObj.transform.position = _pos;
        float heightRatio = UnityEngine.Screen.height / 1136f;
        float widthRatio = UnityEngine.Screen.width / 640f;
        // The larger of the two ratios to a 640x1136 reference is used. At 1080x1920 the ratios
        // are 1.6875 and 1.69, so with scale 1 the text scale is 1.5 × 1.69, about 2.54.
        float ratio = heightRatio > widthRatio ? heightRatio : widthRatio;
        Text _text = textObj.GetComponent<Text>();
        _text.transform.localScale = new Vector3(scale * 1.5f * ratio,scale * 1.5f * ratio);
        _text.text = ToolTest.HumanReadableFilesize(showValue);
        textObj.transform.SetParent(canvasTf);

        GameObject effectObj = (GameObject)GameObject.Instantiate(effectPrefab);
        effectObj.transform.localPosition = _pos;
        effectObj.transform.SetParent(canvasTf);
    }
    int RandomRange(int min, int max)
    {
        // In state 2 every offset is 0; otherwise Next returns from min to max - 1.
        if (state == 2) return 0;
        return random.Next(min, max);
    }
    public void setState(int _state)
    {
        state = _state;

    }

}
