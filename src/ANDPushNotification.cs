/*
 * On Start, creates a new GameObject, adds the push notification component to it and initialises
 * it with a package name, sender id and API key.
 */
using UnityEngine;

public class ANDPushNotification : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		print("Start ANDPushNotification");
		ANDROIDPushNotificationObject IdSet=new GameObject("ANDROIDPushNotificationObject").AddComponent<ANDROIDPushNotificationObject>();
		IdSet.InitGCM("com.app.supp.prison","YOUR_GCM_SENDER_ID","YOUR_GCM_API_KEY");
	}
	
}
