/*
 * Shows one entry of Obj and fades the bg sprite by 0.02 alpha per frame, destroying itself half a
 * second after Start.
 */
using UnityEngine;
using System;

public class musicLayer : MonoBehaviour {
    public GameObject bg;
    public GameObject[] Obj;
    private System.Random random;
    // Use this for initialization
    void Start ()
    {
        Destroy(gameObject, 0.5f);
        // A fixed seed gives the same first Next result on every instance, so the same entry of
        // Obj is shown each time.
        random = new System.Random(1000);
        int tIndex = random.Next(0,3);
        Obj[tIndex].SetActive(true);
    }
	
	// Update is called once per frame
	void Update () {
        Color color =  bg.transform.GetComponent<SpriteRenderer>().color;
        if (color.a <= 1.8f)
        {
            color.a -= 0.02f;
        }
        bg.transform.GetComponent<SpriteRenderer>().color = color;
    }
}
