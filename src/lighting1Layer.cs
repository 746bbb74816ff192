using UnityEngine;

public class lighting1Layer : MonoBehaviour {
	public GameObject[] obj;
	private bool IsShow;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if(IsShow)
        {
        }
	}
}
