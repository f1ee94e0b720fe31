/*
 * Shows a fixed banner web view at the top of the screen, centred horizontally and sized from this
 * object's sprite scaled by the stored web DPI ratio. Awake computes the margins, Start creates
 * and shows the view, and VisibilityOn and VisibilityOff toggle the view that Start created.
 */
using UnityEngine;

public class AdEscapeBaner : MonoBehaviour
{
	private string UrlEscapeBanner;
	private WebViewObject webViewObjectEscapeBaner;
		int BannerSize_Y;
		int BannerSize_x;

	void Awake(){
		// Whatever screen space the scaled sprite does not cover becomes margin. With Screen.width
		// 1080, a sprite width of 320 and WebDpiRatio 2, each side margin is (1080 - 640) * 0.5 =
		// 220. If WebDpiRatio was never stored, PlayerPrefs.GetFloat returns 0 and the bottom
		// margin becomes the whole screen height.
		BannerSize_Y = (int)(Screen.height - GetComponent<tk2dSprite>().GetUntrimmedBounds().size.y * PlayerPrefs.GetFloat("WebDpiRatio"));
		BannerSize_x = (int)((Screen.width - GetComponent<tk2dSprite>().GetUntrimmedBounds().size.x * PlayerPrefs.GetFloat("WebDpiRatio")) * 0.5f);
	}
	void Start()
	{
		EscapeBanerDisp();
	}
	
	void EscapeBanerDisp()
	{

		UrlEscapeBanner = "http://ads.example/ap_bana/escape_bana_a.php?aid=10052&bkcolor=000000";
		webViewObjectEscapeBaner = (new GameObject("webViewObjectEscapeBaner")).AddComponent<WebViewObject>();
		webViewObjectEscapeBaner.Init (
			(msg) => {
				Debug.Log(string.Format("CallFromJS[{0}]", msg));
			});
		webViewObjectEscapeBaner.LoadURLWithData(UrlEscapeBanner);
		// The margin order is left, top, right, bottom. A zero top margin with the computed bottom
		// margin pins the banner to the top edge.
		webViewObjectEscapeBaner.SetMargins(BannerSize_x,0,BannerSize_x,BannerSize_Y);
		webViewObjectEscapeBaner.SetVisibility(true);
	}

	void VisibilityOn()
	{

		webViewObjectEscapeBaner.SetVisibility(true);
	}

	void VisibilityOff()
	{

		webViewObjectEscapeBaner.SetVisibility(false);

	}
	
	
}
