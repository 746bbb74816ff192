/*
 * Floats a text up at 200 units per second and destroys it after 1.2 seconds. After the first 0.5
 * seconds the alpha drops by 0.16 every 0.2 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextController : MonoBehaviour
{
    //速度
    public float speed;
    //是否开始释放字体
    private float inittime=0;
    private float time = 0;
    private bool state = false;
    private Color color;
    private float AlphaValue = 1;

    // Use this for initialization
    void Start()
    {
        Destroy(this.gameObject, 1.2f);
       
        speed = 200;
        color = gameObject.GetComponent<Text>().color;
        gameObject.GetComponent<Text>().fontSize = 40;
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 offset = Vector3.up * Time.deltaTime * speed;
        transform.Translate(offset);
        inittime += Time.deltaTime;
        time += Time.deltaTime;
        // time keeps running during the first 0.5 seconds, so the first drop lands on the first
        // frame past 0.5. About four drops fit before destruction, which leaves the alpha near
        // 0.36.
        if (inittime < 0.5)return;
        if (time > 0.2f) {
            state = true;
            time = 0;
        }
        if (state) {
        
        AlphaValue -= 0.16f;
        state = false;
        if (AlphaValue <= 0)
        {
            AlphaValue = 0;
            
        }
        }
        gameObject.GetComponent<Text>().color = new Color(color.r, color.g, color.b, AlphaValue);
    }
}
