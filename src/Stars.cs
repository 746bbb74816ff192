/*
 * Moves a physics object that is destroyed at the first of three events: 5 seconds after Start, 2
 * seconds after its first collision, or on its third collision. Each collision with a Rigidbody
 * present pushes it with a random force.
 */
using UnityEngine;
using System;
public class Stars : MonoBehaviour {

    int js;
    System.Random r;
    // Use this for initialization
    void Start()
    {
        r = new System.Random((int)DateTime.Now.Ticks);
        this.Invoke("LaunchProjectile", 5);
    }

    void OnCollisionEnter(Collision collision) {
        js++;
        Rigidbody body = gameObject.transform.GetComponent<Rigidbody>();
        if (body != null)
        {
            // Next excludes its upper bound, so the pushes fall in x -10 to -29 and y -5 to -9.
            body.AddForce(-r.Next(10, 30), -r.Next(5, 10), 0f);
            if (js == 1)
            {
                this.Invoke("LaunchProjectile", 2);
            }
            else if (js == 3)
            {
                Destroy(gameObject);
            }
        }
    }
    void LaunchProjectile()
    {
        if (gameObject != null)
        {
            Destroy(gameObject);
        }
    }
    // Update is called once per frame
    void Update () {
		
	}
}
