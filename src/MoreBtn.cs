using UnityEngine;
using Prime31;

public class MoreBtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void MoreView()
	{
		// Each call passes the app id string to GFUnityPulugin.start.
		GFUnityPulugin.start("YOUR_APP_ID");
	}
}
