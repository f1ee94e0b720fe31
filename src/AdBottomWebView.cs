using UnityEngine;

public class AdBottomWebView : MonoBehaviour
{
	public string UrlFooter;
	
	private WebViewObject webViewObject;
	
	private tk2dSprite sprite;
	
	
	private float magnification;
	//tk2DSpriteのscaleと実数の比率

	private string seanname; 

	void Awake()
	{
		seanname = string.Empty;

		if (Application.loadedLevelName == "Title" || Application.loadedLevelName == "Collection"){
			seanname = Application.loadedLevelName;
		}else{
			seanname = "play";
		}
	}
	
	void Start()
	{


		if (PlayerPrefs.GetInt("adEnable") == 1) {
			Debug.Log("renderer.bounds.max.y" + this.renderer.bounds.max.y);
			float adlayerz = transform.position.z;
			Vector3 adposition = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width * 0.5f, 0));
			
			transform.position = new Vector3(adposition.x, adposition.y, adlayerz);
			
			
			float magnification = (Screen.width) / (renderer.bounds.max.x - renderer.bounds.min.x);
			Debug.Log("Screen.width" + Screen.width);
			Debug.Log("renderer.bounds.max.x;" + (renderer.bounds.max.x - renderer.bounds.min.x));
			GetComponent<tk2dSprite>().scale = new Vector3 (GetComponent<tk2dSprite>().scale.x * magnification, GetComponent<tk2dSprite>().scale.y * 1.65f, GetComponent<tk2dSprite>().scale.z);

			WebDispStart();
		}

	}
	
	void WebDispStart()
	{
		#if UNITY_ANDROID
		Debug.Log("WebDispStart");
		if(PlayerPrefs.GetInt("webviewModeRate") == 1){
			Debug.Log("webviewModeRate"+ PlayerPrefs.GetInt("webviewModeRate"));

			UrlFooter = "http://ads.example/girlschool/footer.php?" + "os=1" + "&aid=10050" + "&seanname=" + seanname;
			
			webViewObject = (new GameObject("webViewObject")).AddComponent<WebViewObject>();
			webViewObject.Init (
				(msg) => {
					Debug.Log(string.Format("CallFromJS[{0}]", msg));
				});
			webViewObject.LoadURLWithData(UrlFooter);
			webViewObject.SetVisibility(true);
			
			webViewObject.SetMargins((int) Camera.main.WorldToScreenPoint (new Vector3(renderer.bounds.min.x, 0, 0)).x,
			                         Screen.height - (int) Camera.main.WorldToScreenPoint(new Vector3 (0, renderer.bounds.max.y, 0)).y,
			                         Screen.width - (int) Camera.main.WorldToScreenPoint(new Vector3 (renderer.bounds.max.x, 0, 0)).x,
			                         (int)Camera.main.WorldToScreenPoint(new Vector3 (0, renderer.bounds.min.y, 0)).y
			                         );
		}
		#endif
	}
	
	
	void VisibilityOff()
	{
		#if UNITY_ANDROID
		if(PlayerPrefs.GetInt("webviewModeRate") == 1){
		webViewObject.SetVisibility(false);
		}
		#endif
	}
	
	void VisibilityOn()
	{

		#if UNITY_ANDROID
		if(PlayerPrefs.GetInt("webviewModeRate") == 1){
		webViewObject.SetVisibility(true);
		}
		#endif
	}
}
