/*
 * Sweeps a spotlight back and forth around z while isState is true. When isState turns false the
 * light keeps moving until its angle reaches 0 and then stops. leftright mirrors the rotation for
 * the opposite light.
 */
using UnityEngine;

public class lightingLayer : MonoBehaviour
{
    public float spotlightSpeed = 2f;
    public bool isState = true;
    public bool leftright = true;
    private float angle=0;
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
            // With spotlightSpeed 2 the step is 1 degree per frame: from 0 the angle climbs to 78,
            // turns back once past 77.05, and turns up again after reaching 0, so the sweep covers
            // 0 to 78.
            if (angle > 77.05)
            {
                state = false;
            }
            else if (angle < 1)
            {
                state = true;
            }
            if (state)
            {
                angle += spotlightSpeed * 0.5f;
            }
            else
            {
                angle -= spotlightSpeed * 0.5f;
            }
            if (leftright)
            {
                transform.rotation = Quaternion.Euler(0, 0, angle);
            }
            else
            {
                transform.rotation = Quaternion.Euler(0, 0, -angle);
            }
        }else if(homing)
        {
            if (angle > 77.05)
            {
                state = false;
            }
            else if (angle <= 0)
            {
                state = true;
                homing = false;
            }
            if (state)
            {
                angle += spotlightSpeed*0.5f;
            }
            else
            {
                angle -= spotlightSpeed * 0.5f;
            }
            if (leftright)
            {
                transform.rotation = Quaternion.Euler(0, 0, angle);
            }
            else
            {
                transform.rotation = Quaternion.Euler(0, 0, -angle);
            }
        }
    }
}
