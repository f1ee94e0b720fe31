/*
 * Handles the "more apps" button. Each frame Update looks for a finished touch and ray-casts it
 * into the scene. A hit on the object named MoreApp opens an offer wall, and the stored WallMode
 * chooses which one.
 */
using UnityEngine;

public class AdManager : MonoBehaviour
{

	private AndroidJavaClass plugin;
	private bool BB;
	private GameObject TargetIconBase;
	private GameObject UpScreenCloseBtn;
	private AdWebViewIcon adwebviewicon;
	private NendAdIcon nendadicon;
	private NendAdIcon nendadicon2;
	private NendAdBanner nendadbanner;
	private NendAdBanner nendmiddlebanner;
	private AdsImobileWall AdsImobileWall;

	void Awake()
	{
		// The component is looked up by object name, so the wall is only available when an object
		// with that name exists in the loaded scene.
		if(GameObject.Find("AdsImobileWall")!=null){
		Debug.Log ("AdsImobileWall==FindOK");
		AdsImobileWall=GameObject.Find("AdsImobileWall").GetComponent<AdsImobileWall>();
		}//画面遷移２度目以降用にここで取得
	}


	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.touchCount != 0) {
			if (Input.GetTouch(0).phase == TouchPhase.Ended) { 
				Ray raycast = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
				RaycastHit raycastHit;

				// Physics.Raycast only hits 3D colliders, so the MoreApp object needs one to
				// receive taps.
				if (Physics.Raycast(raycast, out raycastHit)) {
					switch (raycastHit.transform.name)
					{
					case "MoreApp":
						MoreApp();
						break; 
					default:
						break;
					}
				}
			}}

		
	}

	void MoreApp(){
		// WallMode 0 and any unknown value do nothing. Mode 1 uses the cached wall component. Mode
		// 2 passes the current Android activity to the static show method of the SDK controller.
		switch (PlayerPrefs.GetInt("WallMode")) {
		case 0:
			break;
		case 1:
			this.AdsImobileWall.Disp();
			Debug.Log("Imobile==wall==ON");
			break;
		case 2:
			AndroidJavaClass gameFeatController = new AndroidJavaClass("jp.basicinc.gamefeat.android.sdk.controller.GameFeatAppController");
			AndroidJavaClass adnroidPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject obj = adnroidPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
			gameFeatController.CallStatic("show", obj);
			break;
		default:
			break;
		}
	}

}
