using UnityEngine;

public class AdBottomBanner : MonoBehaviour
{
	public string UrlFooter;
	
	private WebViewObject webViewObjectBottom;
	
	private CpcViewObject cpcview;

	private bool webviewmode;
	private string Url;
	public tk2dSprite AdView_Sprite;

	private float magnification;
	//tk2DSpriteのscaleと実数の比率

	private string seanname; 
	int BannerSize_Y;
	int BannerSize_x;

	void Awake()
	{
		seanname = string.Empty;
		BannerSize_Y = (int)(Screen.height - GetComponent<tk2dSprite>().GetUntrimmedBounds().size.y * PlayerPrefs.GetFloat("WebDpiRatio"));
		BannerSize_x = (int)((Screen.width - GetComponent<tk2dSprite>().GetUntrimmedBounds().size.x * PlayerPrefs.GetFloat("WebDpiRatio")) * 0.5f);


	}
	
	void Start()
	{
	}

	void DispStart()
	{
		#if UNITY_ANDROID
		Debug.Log("webviewModeRate" + PlayerPrefs.GetInt("webviewModeRate"));
		if(PlayerPrefs.GetInt("webviewModeRate") == 0){
			Debug.Log("Bottom_SDK_Start");
			cpcview = new GameObject("CpcViewObject").AddComponent<CpcViewObject>();
			cpcview.Init (PlayerPrefs.GetInt("nendRate",5),PlayerPrefs.GetInt("imobileRate",5));
			cpcview.SetMargins (0, BannerSize_Y, 0, 0);
			Debug.Log("Bottom_SDK_OK");
		}else{
			Debug.Log("WebView_Start");
			//seanname判定
		if (Application.loadedLevelName == "Title" || Application.loadedLevelName == "result"){
				seanname = Application.loadedLevelName;
			}else{
				seanname = "play";
			}
			UrlFooter = "http://ads.example/prison/footer.php?" + "os=android" + "&aid=10052" + "&seanname=" + seanname;
			Debug.Log (UrlFooter);
			
			webViewObjectBottom = (new GameObject("webViewObjectBottom")).AddComponent<WebViewObject>();
			webViewObjectBottom.Init (
				(msg) => {
					Debug.Log(string.Format("CallFromJS[{0}]", msg));
				});
			webViewObjectBottom.LoadURLWithData(UrlFooter);
			webViewObjectBottom.SetMargins(0,
			                             (int)(Screen.height - AdView_Sprite.GetUntrimmedBounds().size.y),
			                             0,
			                             0);

		}
		#endif
	}
	
	
	void VisibilityOff()
	{
		#if UNITY_ANDROID
		if(PlayerPrefs.GetInt("webviewModeRate") == 1){
			webViewObjectBottom.SetVisibility(false);
		}else{
			cpcview.SetVisibility(false);
		}
		#endif
	}
	
	void VisibilityOn()
	{
		#if UNITY_ANDROID
		if(PlayerPrefs.GetInt("webviewModeRate") == 1){
			webViewObjectBottom.SetVisibility(true);
		}else{
			cpcview.SetVisibility(true);
		}
		#endif
	}

	public float GetCpcView(){
		if (cpcview) {

			return cpcview.renderer.bounds.max.y;

				} else {

			return 0;
				}
	}

}
