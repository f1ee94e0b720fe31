/*
 * When adEnable is 1, Start stretches this banner sprite to the screen width and opens a web view
 * aligned to it. VisibilityOn and VisibilityOff toggle that view.
 */
using UnityEngine;

public class AdWebViewMiddle : MonoBehaviour
{
	public string UrlMiddle;

	private WebViewObject webViewObjectMiddle;

	void Start()
	{
		// Only a value of exactly 1 shows the banner. Any other value leaves the web view
		// uncreated.
		if(PlayerPrefs.GetInt("adEnable") == 1){
		MiddleDisp();
		}
	}

	private void MiddleDisp()
	{

		tk2dSprite Bannerbase = GetComponent<tk2dSprite>();
		
		// 左右の幅が合うように拡大率を調整
		
		float magnification = (Screen.width) / (this.GetComponent<Renderer>().bounds.max.x - this.GetComponent<Renderer>().bounds.min.x);
		Debug.Log("banner-widh" + Bannerbase.GetUntrimmedBounds().size);
		Debug.Log("banner-widh" + (this.GetComponent<Renderer>().bounds.max.x - this.GetComponent<Renderer>().bounds.min.x));
		Debug.Log("banner-height" + (this.GetComponent<Renderer>().bounds.max.y - this.GetComponent<Renderer>().bounds.min.y));

		// Only the x scale is multiplied, so the sprite's height is unchanged. For example, a
		// rendered width of 320 on a 1080-pixel screen gives a factor of 3.375.
		Bannerbase.scale = new Vector3 (Bannerbase.scale.x * magnification, Bannerbase.scale.y, Bannerbase.scale.z);
		UrlMiddle = "http://ads.example/ap_bana/escape_bana_a.php?aid=10050&bkcolor=000000";
		
		webViewObjectMiddle = (new GameObject("webViewObjectMiddle")).AddComponent<WebViewObject>();
		webViewObjectMiddle.Init (
			(msg) => {
				Debug.Log(string.Format("CallFromJS[{0}]", msg));
			});
		webViewObjectMiddle.LoadURLWithData(UrlMiddle);

		webViewObjectMiddle.SetVisibility(true);
		int MarginTop = Screen.height - (int) Camera.main.WorldToScreenPoint(new Vector3 (0, renderer.bounds.max.y, 0)).y;
		Debug.Log("dev_" + Camera.main.WorldToScreenPoint(new Vector3 (0, renderer.bounds.max.y, 0)).y);
		// The bottom edge is taken at min.y lowered by 60% of the sprite's untrimmed height,
		// truncated to an integer. This extends the web view below the sprite's bottom by that
		// amount, while the other three edges follow the bounds.
		webViewObjectMiddle.SetMargins ((int) Camera.main.WorldToScreenPoint (new Vector3(renderer.bounds.min.x, 0, 0)).x,
										MarginTop,
		                                Screen.width - (int) Camera.main.WorldToScreenPoint(new Vector3 (renderer.bounds.max.x, 0, 0)).x,
		                                (int) Camera.main.WorldToScreenPoint (new Vector3(0, renderer.bounds.min.y - (int)(Bannerbase.GetUntrimmedBounds().size.y * 0.6f), 0)).y
		);

	}

	void VisibilityOn()
	{ 
		webViewObjectMiddle.SetVisibility(true);
	}

	void VisibilityOff()
	{
		webViewObjectMiddle.SetVisibility(false);
		
	}


}
