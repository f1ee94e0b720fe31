/*
 * When MoreBtnTitleOnMouseDown runs, it gets the current Android activity from the Unity player
 * class and passes it to a Java controller class's static show method.
 */
using UnityEngine;

public class MoreBtnTitle : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void MoreBtnTitleOnMouseDown() {
		
		AndroidJavaClass GameFeat = new AndroidJavaClass("jp.basicinc.gamefeat.android.sdk.controller.GameFeatAppController");
		AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		
		GameFeat.CallStatic("show", new object[]{activity});
		
	}

}
