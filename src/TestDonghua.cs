using UnityEngine;

public class TestDonghua : MonoBehaviour {

	// Use this for initialization
	void Start () {
        transform.GetComponent<Animation>().Play();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
