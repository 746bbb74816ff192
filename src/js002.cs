/*
 * Static bridge from the game to the Android activity. Each method logs, then on Android calls a
 * matching method on UnityPlayer.currentActivity through JNI. On other platforms only the
 * video-reward call does anything beyond logging.
 */
using UnityEngine;

public class js002 : MonoBehaviour {
	public static int videojs = 0;
    public static void logEvent(string eventName)
    {
        Debug.LogError("js002::logEvent:"+eventName);
        if(Application.platform == RuntimePlatform.Android)
        {  Debug.LogError("js002::logEvent");
			// The activity must define logEvent, showVideo, showVideoGetItem and exitGame with
			// these arguments, or AndroidJavaObject.Call fails at runtime.
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            activity.Call("logEvent",eventName);                    
        }
    }
	/// <summary>
	/// Counts the view through TouchTest.SeeVidio before asking the activity to show the ad; a
	/// missing Canvas only skips the count.
	/// </summary>
	public static void showVideo()
	{
		GameObject canvasObj= GameObject.Find("Canvas");
		if (canvasObj != null) {
			Debug.LogError ("记录播放视频次数+1");
			canvasObj.transform.GetComponent<TouchTest> ().SeeVidio ();
		} else {
			Debug.LogError ("记录播放视频失败");
		}
		Debug.LogError("js002::showVideo");
		if(Application.platform == RuntimePlatform.Android)
		{  Debug.LogError("js002::showVideo");
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
			AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			activity.Call("showVideo");                    
		}
	}
	/// <summary>
	/// Off Android there is no video, so the reward is granted at once to whichever chest popup is
	/// open, checking ChestGame3 before ChestGame.
	/// </summary>
	public static void showVideoGetItem()
	{
		GameObject canvasObj= GameObject.Find("Canvas");
		TouchTest touch=canvasObj != null ? canvasObj.GetComponent<TouchTest>() : null;
		if (canvasObj != null) {
			Debug.LogError ("记录播放视频次数+1");
			canvasObj.transform.GetComponent<TouchTest> ().SeeVidio ();
		} else {
			Debug.LogError ("记录播放视频失败");
		}
		Debug.LogError("js002::showVideoGetItem");
		if(Application.platform == RuntimePlatform.Android)
		{  Debug.LogError("js002::showVideoGetItem");
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
			AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			activity.Call("showVideoGetItem");                    
		}else {
			// Needs the Canvas with Btn, ChestGame3 and ChestGame children, each looked up by name
			// on every call.
			GameObject BtnObj = canvasObj.transform.Find ("Btn").gameObject;
			GameObject ChestItem = BtnObj.transform.Find ("ChestGame3").gameObject;
			GameObject ChestItem2 = BtnObj.transform.Find ("ChestGame").gameObject;
			if (ChestItem!= null && ChestItem.activeSelf) {
				Debug.LogError ("js002::showVideoGetItem发放奖励");
				ChestItem.GetComponent<ChestView1Layer>().addItem();
			}else if (ChestItem2!= null && ChestItem2.activeSelf) {
				Debug.LogError ("js002::showVideoGetItem发放奖励");
				ChestItem2.GetComponent<ChestViewLayer>().GetMoney();
			}else {
				Debug.LogError ("js002::showVideoGetItem对象为空");
			}
		}
	}
	/// <summary>
	/// Asks the activity's exitGame to close the app; on other platforms it only logs.
	/// </summary>
	public static void exit()
	{
		Debug.LogError("js002::exit");
		if(Application.platform == RuntimePlatform.Android)
		{  Debug.LogError("js002::exit");
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
            AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            activity.Call("exitGame");                    
		}
	}
	// Update is called once per frame
	void Update () {
		
	}
}
