/*
 * Spins its object 5 degrees about z every frame while IsShow holds.
 */
using UnityEngine;

public class txRotoLayer : MonoBehaviour {
    public bool IsShow = true;
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
        if (IsShow)
        {
            transform.Rotate(Vector3.forward * 5);
        }
	}
}
