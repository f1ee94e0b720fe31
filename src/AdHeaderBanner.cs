/*
 * Sizes a header sprite to the screen width, then on DispStart places one of two ad views over the
 * top strip of the screen. The stored webviewModeRate chooses between them: 0 creates an SDK ad
 * view, and any other value loads a web page. VisibilityOn and VisibilityOff act on the view that
 * was created, and GetCpcView reports the top edge of the SDK view when one exists.
 */
using UnityEngine;

public class AdHeaderBanner : MonoBehaviour
{
	public string UrlFooter;
	
	private WebViewObject webViewObject;

	private CpcViewObject cpcview;

	private bool webviewmode;
	private string Url;
	public tk2dSprite AdView_Sprite;
	
	private float magnification;
	//tk2DSpriteのscaleと実数の比率
	private string seanname;
	private float ad_scale;
	private float ad_renderer_size;


	void Awake()
	{
	}
	
	void Start()
	{
		seanname = string.Empty;
		ad_scale = 6.4f;

		// The scale factor makes the sprite's untrimmed width equal Screen.width. Both axes use
		// it, so the aspect ratio is kept. For example, a width of 640 on a 1080-pixel screen
		// gives a factor of 1.6875.
		float magnification = (Screen.width) / AdView_Sprite.GetUntrimmedBounds().size.x;
		AdView_Sprite.scale = new Vector3 (AdView_Sprite.scale.x * magnification, AdView_Sprite.scale.y * magnification, AdView_Sprite.scale.z);

	}
	
	void DispStart()
	{
		// The two rates read with a default of 5 are passed to the SDK view's Init.
		if (PlayerPrefs.GetInt ("webviewModeRate") == 0) {
			Debug.Log("Header_SDK_Start");
			
			//広告ビューをインスタンス化
			cpcview = new GameObject("CpcViewObject").AddComponent<CpcViewObject>();
			cpcview.Init (PlayerPrefs.GetInt("nendRate",5),PlayerPrefs.GetInt("imobileRate",5));

			// The bottom margin is the screen height minus the sprite height, so the ad fills a
			// strip at the top as tall as the sprite.
			cpcview.SetMargins(0,
			                   0,
			                   0,
			                   (int)(Screen.height - AdView_Sprite.GetUntrimmedBounds().size.y));

		} else {
			Debug.Log("Header_WebView_Start");
			//webview-URL表示部分
			//seanname判定
			if (Application.loadedLevelName == "Title" || Application.loadedLevelName == "result"){
				seanname = Application.loadedLevelName;
			}else{
				seanname = "play";
			}
			// The scene is sent as a query value. Title and result are passed by name, and every
			// other scene is reported as play.
			UrlFooter = "http://ads.example/prison/footer.php?" + "os=android" + "&aid=10052" + "&seanname=" + seanname;

			Debug.Log (UrlFooter);

			webViewObject = (new GameObject("webViewObject")).AddComponent<WebViewObject>();
			webViewObject.Init (
				(msg) => {
					Debug.Log(string.Format("CallFromJS[{0}]", msg));
				});
			webViewObject.LoadURLWithData(UrlFooter);

			webViewObject.SetMargins(0,
			                         0,
			                         0,
			                         (int)(Screen.height - AdView_Sprite.GetUntrimmedBounds().size.y));

		}

	}
	
	
	void VisibilityOff()
	{

		// Only a mode of exactly 1 targets the web view here, and every other value targets the
		// SDK view.
		if (PlayerPrefs.GetInt ("webviewModeRate") == 1) {
			webViewObject.SetVisibility (false);
		} else {
			cpcview.SetVisibility (false);
		}
	}

	
	void VisibilityOn()
	{
				if (PlayerPrefs.GetInt ("webviewModeRate") == 1) {
						webViewObject.SetVisibility (true);
				} else {
						cpcview.SetVisibility (true);
				}

	}

	public float GetCpcView(){
		// Unity's object bool test returns 0 both when no SDK view was ever created and when it
		// has been destroyed.
		if (cpcview) {
			return cpcview.renderer.bounds.max.y;

		} else {
		
			return 0;
		}
		}
}
