/*
 * Manages a single web-view icon ad laid over the WebIconBase sprite. AdcpcDisp creates the view,
 * iconDestory removes it, and both find it by the same object name. VisibilityOn and VisibilityOff
 * toggle the view this instance created.
 */
using UnityEngine;

public class AdWebViewIcon : MonoBehaviour
{
	public string UrlIcon;
	
	private WebViewObject webViewObjectIcon;
	
	public float timer;
	
	
	public tk2dSprite WebIconBase;


	void Awake()
	{

	}
	

	void Start()
	{

	}
	

	
	private void AdcpcDisp()
	{
			// The lookup by name keeps one icon view per scene, even across several instances of
			// this component. After iconDestory removes it, a later call can create a new one.
			if (GameObject.Find ("webViewObjectIcon") == null) {
				webViewObjectIcon = new GameObject ("webViewObjectIcon").AddComponent<WebViewObject> ();
				webViewObjectIcon.Init (
					(msg) => {
						Debug.Log(string.Format("CallFromJS[{0}]", msg));
					});
				
				float magnificationX = (this.GetComponent<Renderer> ().bounds.max.x - this.GetComponent<Renderer> ().bounds.min.x) * 0.19f;
				float magnificationY = (this.GetComponent<Renderer> ().bounds.max.y - this.GetComponent<Renderer> ().bounds.min.y) * 0.19f;
				// The view is placed over WebIconBase rather than this object. Margins come from
				// its renderer bounds converted to screen pixels.
				webViewObjectIcon.SetMargins ((int)Camera.main.WorldToScreenPoint (new Vector3 (WebIconBase.renderer.bounds.min.x, 0, 0)).x,
				                              Screen.height - (int)Camera.main.WorldToScreenPoint (new Vector3 (0, WebIconBase.renderer.bounds.max.y, 0)).y,
				                              Screen.width - (int)Camera.main.WorldToScreenPoint (new Vector3 (WebIconBase.renderer.bounds.max.x, 0, 0)).x,
				                              (int)Camera.main.WorldToScreenPoint (new Vector3 (0, WebIconBase.renderer.bounds.min.y, 0)).y);
				webViewObjectIcon.LoadURLWithData (UrlIcon);
				webViewObjectIcon.SetVisibility (true);
			}

	}

	void VisibilityOff()
	{
		webViewObjectIcon.SetVisibility (false);
	}

	void VisibilityOn()
	{
		webViewObjectIcon.SetVisibility (true);

	}

		/// <summary>
		/// This destroys whichever object currently has that name, including one created by another
		/// instance.
		/// </summary>
		void iconDestory(){
				Destroy (GameObject.Find ("webViewObjectIcon"));
		}

}
