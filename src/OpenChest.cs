/*
 * Shows a chest panel on button press and initialises its ChestViewLayer with a type from 0 to 5.
 * OnEnable rolls that type afresh each time this object is enabled, so every press until then uses
 * the same type.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenChest : MonoBehaviour
{
    public Button open;
    public GameObject obj;
    // 类型
    private int m_type;
    System.Random r;
    TouchTest touch;
    // Use this for initialization
    void Start()
    {
        touch = GameObject.Find("Canvas").GetComponent<TouchTest>();
        r = new System.Random((int)System.DateTime.Now.Ticks);

        open.onClick.AddListener(delegate ()
        {
            obj.SetActive(true);
            obj.GetComponent<ChestViewLayer>().initBox(m_type);
        });
    }
    void OnEnable()
    {
        r = new System.Random((int)System.DateTime.Now.Ticks);

        m_type = r.Next(0, 6);
    }
    // Update is called once per frame
    void Update()
    {
    }
}
