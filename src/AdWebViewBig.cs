/*
 * Creates an SDK ad view on Start, initialised with slot 0 and a key, made visible and given zero
 * margins on every side.
 */
using UnityEngine;
   
public class AdWebViewBig : MonoBehaviour
{
	public string UrlBottom;
	
	private WebViewObject webViewObjectBottom;
	
	public float timer;
	
	
	void Start()
	{
		NendViewObject nendView = (new GameObject("NendViewObject")).AddComponent<NendViewObject>();
		nendView.InitWithInfo(0, "NEND_API_KEY");
		nendView.SetVisibility(true);
		nendView.SetMargins(0,0,0,0);
	}
}
