/*
 * Each time this object is enabled, spawns ten star objects at its position. Each star is parented
 * to this object's parent, rotated 180° about z, pushed by a random force when it has a Rigidbody,
 * and given a random size.
 */
using System;
using UnityEngine;

public class ScatterStars : MonoBehaviour
{

    public GameObject starsPreform;
    System.Random r;
    void Start()
    {

    }
    private void OnEnable()
    {
        r = new System.Random((int)System.DateTime.Now.Ticks);
        for (int i = 0; i < 10; i++)
        {
            Vector3 pos = new Vector3(transform.position.x, transform.position.y, transform.position.z);
            GameObject go = Instantiate(starsPreform, pos, Quaternion.identity);
            go.transform.parent = transform.parent;
            pos = new Vector3 (0, 0, 180);
            go.transform.eulerAngles = new Vector3(pos.x, pos.y, pos.z);
            Rigidbody body = go.GetComponent<Rigidbody>();
            if (body != null)
            {
                // With direction 2 the sideways force points left (-70 to -289), and any other
                // value pushes right. The vertical force is always downward, from 1 to 389,
                // because Next excludes its upper bound.
                if (direction == 2)
                {
                    body.AddForce(-r.Next(70, 290), -r.Next(1, 390), 0);
                }
                else
                {
                    body.AddForce(r.Next(70, 290), -r.Next(1, 390), 0);
                }
            }
            // Sizes run from 0.10 to 0.29; for example, ran = 17 gives a 0.17 by 0.17 star.
            int ran = r.Next(10, 30);
            float size = ran / 100.0f;
            go.transform.localScale = new Vector3(size, size, 0.01f);
        }
    }
    public int direction = 0;
    // Update is called once per frame
    void Update()
    {

    }
}
