using UnityEngine;

public class lightingLayer : MonoBehaviour
{
    public float spotlightSpeed = 2f;
    public bool isState = true;
    public bool leftright = true;
    private float js=0;
    private System.Random random;
    private bool state=true;
    private bool homing = true;
    // Use this for initialization
    void Start()
    {
        random = new System.Random(1000);
    }

    // Update is called once per frame
    void Update()
    {
        if (isState)
        {
            homing = true;
            if (js > 77.05)
            {
                state = false;
            }
            else if (js < 1)
            {
                state = true;
            }
            if (state)
            {
                js += spotlightSpeed * 0.5f;
            }
            else
            {
                js -= spotlightSpeed * 0.5f;
            }
            if (leftright)
            {
                transform.rotation = Quaternion.Euler(0, 0, js);
            }
            else
            {
                transform.rotation = Quaternion.Euler(0, 0, -js);
            }
        }else if(homing)
        {
            if (js > 77.05)
            {
                state = false;
            }
            else if (js <= 0)
            {
                state = true;
                homing = false;
            }
            if (state)
            {
                js += spotlightSpeed*0.5f;
            }
            else
            {
                js -= spotlightSpeed * 0.5f;
            }
            if (leftright)
            {
                transform.rotation = Quaternion.Euler(0, 0, js);
            }
            else
            {
                transform.rotation = Quaternion.Euler(0, 0, -js);
            }
        }
    }
}
