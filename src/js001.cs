using UnityEngine;
using System;

public class js001 : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		Debug.Log ("js001::Start");
	}

	public void paySuccess(string productId)
	{
		Debug.Log ("js001::paySuccess");
		GameObject cCenvas = GameObject.Find("Canvas");
		GameObject Btn = cCenvas.transform.Find("Btn").gameObject;
		GameObject chestGame3 = Btn.transform.Find("ChestGame3").gameObject;
		GameObject chestGame = Btn.transform.Find("ChestGame").gameObject;
		if(chestGame3 != null && chestGame3.activeSelf){
			chestGame3.GetComponent<ChestView1Layer> ().addItem ();
		}
		else if(chestGame != null && chestGame.activeSelf){
			chestGame.GetComponent<ChestViewLayer> ().GetMoney ();
		}
	}

	public void payFailed(string productId)
	{
		Debug.Log ("js001::payFailed");
		GameObject cCenvas = GameObject.Find("Canvas");
		GameObject Btn = cCenvas.transform.Find("Btn").gameObject;
		GameObject chestGame3 = Btn.transform.Find("ChestGame3").gameObject;
		GameObject chestGame = Btn.transform.Find("ChestGame").gameObject;
		if(chestGame3 != null && chestGame3.activeSelf){
			chestGame3.GetComponent<ChestView1Layer> ().addItemFailed ();
		}
		else if(chestGame != null && chestGame.activeSelf){
			chestGame.GetComponent<ChestViewLayer> ().GetMoneyFailed ();
		}
	}

	public void exitGame(string value)
	{
		Debug.LogError("js001::exitGame");

		TimeSpan sinceEpoch = DateTime.UtcNow - new DateTime(1970, 1, 1);
		int timeStamp = (int)sinceEpoch.TotalSeconds;
		PlayerPrefs.SetInt("Quit", timeStamp);

		#if UNITY_STANDALONE_OSX || UNITY_STANDALONE_WIN || UNITY_IOS || UNITY_ANDROID
		Application.Quit();
		#endif
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
