/*
 * Shows a web-view ad over this object's sprite and closes it on a tap. AdViewDisp loads the page
 * and aligns the view to the sprite's screen rectangle. OnMouseDown hides the view, moves the
 * backdrop to a fixed position and restores the icon ad.
 */
using UnityEngine;
using System.Collections;

public class AdView : MonoBehaviour
{
	public string UrlAdview;

	private WebViewObject webViewObjectAdView;

	public GameObject AdViewBottom;
	public GameObject AdWindowBg;
	
	//機能未使用
	public bool alreadyDisplayed = false;

	private InstallCheckPlugin ic;

	string url;

	private NendAdIcon nendadicon;

	void Awake(){
		nendadicon = GameObject.Find ("AdNendIcon").GetComponent<NendAdIcon>();
				

	}

	private void AdViewDisp()
	{
		//のちのタッチミスに備えてコルチーン開始
		StartCoroutine(AdWindowColider());
		
		// The stored version string is appended to the query.
		UrlAdview = "http://ads.example/prison/adview.php?" + "os=android" + "&aid=10052" + "&version=" + PlayerPrefs.GetString("version");
		
		webViewObjectAdView = (new GameObject("webViewObjectAdView")).AddComponent<WebViewObject>();
		webViewObjectAdView.Init (
			(msg) => {
				Debug.Log(string.Format("CallFromJS[{0}]", msg));
			});
		webViewObjectAdView.LoadURLWithData(UrlAdview);
		webViewObjectAdView.SetVisibility(true);
		
		// World bounds are converted to screen pixels, where y grows upward from the bottom. That
		// makes the top margin Screen.height minus the bounds' top edge, and the bottom margin the
		// bounds' bottom edge, so the web view covers exactly the sprite's rectangle.
		webViewObjectAdView.SetMargins ((int) Camera.main.WorldToScreenPoint (new Vector3(renderer.bounds.min.x, 0, 0)).x,
		                                Screen.height - (int) Camera.main.WorldToScreenPoint(new Vector3 (0, renderer.bounds.max.y, 0)).y,
		                                Screen.width - (int) Camera.main.WorldToScreenPoint(new Vector3 (renderer.bounds.max.x, 0, 0)).x,
		                                (int) Camera.main.WorldToScreenPoint (new Vector3(0, renderer.bounds.min.y, 0)).y
		                                );
	}
	
	
	void OnMouseDown() //反応判定(マウスダウン:下タップ)
	{
		// The icon ad is only shown again when adEnable is at least 1.
		webViewObjectAdView.SetVisibility(false);

		AdWindowBg.transform.position = new Vector3(-658, 425, -12);

		if(PlayerPrefs.GetInt("adEnable") >= 1){
			//nendIconを復活させる
			nendadicon.Show();
				}

	}
	
	/// <summary>
	/// The collider is enabled only after two seconds, so OnMouseDown cannot fire until then.
	/// </summary>
	public IEnumerator AdWindowColider(){
		yield return new WaitForSeconds(2);
		collider.enabled = true;
	}

}
