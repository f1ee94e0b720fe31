/*
 * Opens a web view in a fixed horizontal band of the screen and injects JavaScript so that a click
 * on the page is reported back through the Init callback as "clicked".
 */
using UnityEngine;

public class AdWebViewMiddle_Game : MonoBehaviour
{
	public string UrlMiddle;
	
	private WebViewObject webViewObjectMiddle_Game;
	
	private void DisplayWebView()
	{
		UrlMiddle = "http://ads.example/api/access_check_only_a.php?" + "aid=10040&bkcolor=3b3b3b";   
		
		webViewObjectMiddle_Game = (new GameObject("webViewObjectMiddle_Game")).AddComponent<WebViewObject>();
		webViewObjectMiddle_Game.Init (
			(msg) => {
				Debug.Log(string.Format("CallFromJS[{0}]", msg));
			});
		webViewObjectMiddle_Game.LoadURLWithData(UrlMiddle);
		webViewObjectMiddle_Game.SetVisibility(true);
		
		
		// A top margin of 48% and a bottom margin of 42% leave a full-width band of about 10% of
		// the height. For example, a 1920-pixel screen gives 921 and 806, leaving 193 pixels.
		webViewObjectMiddle_Game.SetMargins(0, (int)(Screen.height * 0.48), 0, (int)(Screen.height * 0.42));
		
		
		// WebViewそのた
		switch (Application.platform) {
		case RuntimePlatform.OSXEditor:
		case RuntimePlatform.OSXPlayer:
		case RuntimePlatform.IPhonePlayer:
			// On the macOS editor and player and on iOS, Unity.call is defined on page load. It
			// sends a message by briefly attaching an iframe whose src uses the unity: scheme.
			// Other platforms skip this case.
			webViewObjectMiddle_Game.EvaluateJS (
				"window.addEventListener('load', function() {" +
				"\twindow.Unity = {" +
				"\t\tcall:function(msg) {" +
				"\t\t\tvar iframe = document.createElement('IFRAME');" +
				"\t\t\tiframe.setAttribute('src', 'unity:' + msg);" +
				"\t\t\tdocument.documentElement.appendChild(iframe);" +
				"\t\t\tiframe.parentNode.removeChild(iframe);" +
				"\t\t\tiframe = null;" +
				"\t\t}" +
				"\t}}, false);");
			break;
		}
		
		// The click handler is registered on page load and calls Unity.call('clicked'). The Init
		// callback then logs the message it receives.
		webViewObjectMiddle_Game.EvaluateJS (
			"window.addEventListener('load', function() {" +
			"\twindow.addEventListener('click', function() {" +
			"\t\tUnity.call('clicked');" +
			"\t}, false);" +
			"}, false);");
	}
}
