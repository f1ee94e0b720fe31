/*
 * On Start, creates a native ad view, makes it visible and sets its margins so that it covers the
 * screen rectangle under this object's renderer. The close button's collider is enabled three
 * seconds later.
 */
using UnityEngine;
using System.Collections;

public class NendView : MonoBehaviour {

	private WebViewObject nendViewObject;
	public GameObject NendViewWaku;
	public GameObject close_btn;
	GameObject StageManager;
	
	void Awake ()
	{
		
		
	}
	// Use this for initialization
	void Start () {
		
		NendViewObject nendviewObject = new GameObject("NendViewObject").AddComponent<NendViewObject>();
		nendviewObject.InitWithInfo(0,"YOUR_NEND_API_KEY");
		nendviewObject.SetVisibility(true);//表示する
		
		// Margins are counted from each screen edge. Left and bottom are the min corner of the
		// bounds in screen pixels, while right and top are the screen size minus the max corner.
		// For example, on a 720-wide screen, a max x at pixel 700 gives right 20.
		int left = (int)(Camera.main.WorldToScreenPoint(new Vector3(renderer.bounds.min.x,0,0)).x);
		int bottom=(int)(Camera.main.WorldToScreenPoint(new Vector3(0 ,renderer.bounds.min.y,0)).y);
		int right=Screen.width - (int)(Camera.main.WorldToScreenPoint(new Vector3(renderer.bounds.max.x,0,0)).x);
		int top=Screen.height - (int)(Camera.main.WorldToScreenPoint(new Vector3(0,renderer.bounds.max.y,0)).y);
		Debug.Log("width="+(renderer.bounds.max.x-renderer.bounds.min.x) +"height="+(renderer.bounds.max.y-renderer.bounds.min.y));
	    nendviewObject.SetMargins(left,top,right,bottom);
		StartCoroutine(ActiveCloseButton());
		
	}

	IEnumerator ActiveCloseButton(){
		yield return new WaitForSeconds(3.0f);
		close_btn.collider.enabled =true;

	}
}
