/*
 * Loads a fixed header page into a new web view and sizes that view to this object's rendered
 * bounds on screen. Each call to GameheadebanerDisp creates another web view object.
 */
using UnityEngine;

public class AdWebViewHeaderGame : MonoBehaviour
{
	public string UrlHeader;

	private WebViewObject webViewObjectHeaderGame;
	
	private void GameheadebanerDisp()
	{
		Debug.Log("headerbana load");
		UrlHeader = "http://ads.example/school/gameheader_a.php";


		webViewObjectHeaderGame = (new GameObject("webViewObjectHeaderGame")).AddComponent<WebViewObject>();
		webViewObjectHeaderGame.Init (
			(msg) => {
				Debug.Log(string.Format("CallFromJS[{0}]", msg));
			});
		webViewObjectHeaderGame.LoadURLWithData(UrlHeader);
		webViewObjectHeaderGame.SetVisibility(true);
		

		// The margins are measured from each screen edge to the renderer's bounds in screen
		// pixels. Top and right are subtracted from the screen size because screen y counts up
		// from the bottom.
		webViewObjectHeaderGame.SetMargins((int) Camera.main.WorldToScreenPoint (new Vector3(renderer.bounds.min.x, 0, 0)).x,
		                         Screen.height - (int) Camera.main.WorldToScreenPoint(new Vector3 (0, renderer.bounds.max.y, 0)).y,
		                         Screen.width - (int) Camera.main.WorldToScreenPoint(new Vector3 (renderer.bounds.max.x, 0, 0)).x,
		                         (int) Camera.main.WorldToScreenPoint (new Vector3(0, renderer.bounds.min.y, 0)).y);
	}
}
