/*
 * Declares an Image field, show; both lifecycle methods are empty.
 */
using UnityEngine;
using UnityEngine.UI;
public class NewBehaviourScript : MonoBehaviour {
    public Image show;


    void Start () {
		
	}
	
	void Update () {
		
	}
}
