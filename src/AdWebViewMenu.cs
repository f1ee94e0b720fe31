/*
 * Toggles an in-app web view that shows a stage hint page. The first call of the HintView
 * coroutine hides the ad banners, opens the web view below a close button and turns off the menu
 * bar's touch input. The next call destroys the web view and restores the banners and input.
 * HintWebMode holds which state is current, so calls alternate between opening and closing, and
 * each opening also posts a log to a server.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Twitter;

public class AdWebViewMenu : MonoBehaviour {

public string UrlMenu;
WebViewObject webViewObjectMenu;

Texture2D btnTex;
GUIStyle myStyle;
GameObject obj;

public GameObject AdHeaderBanner;
public GameObject AdBottomBanner;
public GameObject AdWebViewIcon;
public GameObject BarManager;
public tk2dSprite ToolArea;

public bool HintWebMode = false;		// false:インアプモード true:ブラウザモード
public int AdWebMode;

// メニューバー
public tk2dSprite HintBtn;     
public tk2dSprite MenuBar;     
public tk2dSprite SelectBtn;     
public tk2dSprite HomeBtn;
public GameObject MenuBg;     

public GameObject HintCloseBtn;
public Vector3 BtnPos;

public GameObject MenuBtn;

public float AdAreaSize;

public string men_name;  //ステージ 毎にめに　と　名付け


// 当り判定用の コンポーネントを格納
BoxCollider boxCollider;

public GameObject AdsImobile;



void Awake () {
}

void Start () {

BtnPos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
HintCloseBtn.transform.position = new Vector3(BtnPos.x, BtnPos.y, HintCloseBtn.transform.position.z);   // 右上にポジショニング
}

	
void Update () {
}

void AdAreaGet(float GetArea){
AdAreaSize = GetArea;
}


IEnumerator HintView(){

// The one-second wait comes before the mode check, so a second call started within that second
// still sees the old mode.
yield return new WaitForSeconds(1);

// ヒントマジック
if(HintWebMode == false){

	BarManager.SendMessage("nendadbannerHide");

	// HintCloseBtn EventCode
	HintCloseBtn.SetActive (true);
	tk2dSprite HintCloseBtnSprite = HintCloseBtn.GetComponent<tk2dSprite>(); 
	
	// ログを取る
	StartCoroutine(logToServer());

	HintWebMode = true;  // トグル

	// ヒント表示するとき、広告を隠すようにしました。
	if(PlayerPrefs.GetInt("adEnable") == 2 || PlayerPrefs.GetInt("adEnable") == 3){
		BarManager.SendMessage("AdViewBottomOff");    //下部広告を　表示中（有効）　なら 強制非表示に
	}


	// men_name must already hold the stage name, because it is appended as is as the stage query
	// value.
	UrlMenu = "http://game-server.example/prison/hint_android.php?os=1&aid=10052&stage=" + men_name;
	
	Debug.Log ("http://game-server.example/prison/hint_android.php?os=1&aid=10052&stage=" + men_name);

			// new instance of the WebViewObject
			webViewObjectMenu = (new GameObject("webViewObjectMenu")).AddComponent<WebViewObject>();
			       // The 3000×3000 collider at z -400 is added to the web view's own object, so
			       // destroying that object removes the collider too.
			       boxCollider = webViewObjectMenu.gameObject.AddComponent (typeof(BoxCollider)) as BoxCollider;
			       boxCollider.size = new Vector3(3000, 3000, 1);  // 当り判定調整
   	           boxCollider.transform.position = new Vector3(330,403,-400);  // 当り判定調整

			// WebView -> CallFromJS のコールバック登録＋初期化
			webViewObjectMenu.Init(
				cb: (msg) => {
					Debug.Log(string.Format("CallFromJS[{0}]", msg));
				});
			// URLをもとにWebサイトを表示
			webViewObjectMenu.LoadURLWithData(UrlMenu);
			webViewObjectMenu.SetVisibility(true);
// The top margin equals the close button sprite's untrimmed height, so the page starts just below
// the button.
webViewObjectMenu.SetMargins(0,(int)HintCloseBtnSprite.GetUntrimmedBounds().size.y,0,0);
	               
	  // メニューバーの　タッチを外す
	  MenuBg.SetActive (false);
	  HomeBtn.collider.enabled = false;
	  HintBtn.collider.enabled = false;
	  SelectBtn.collider.enabled = false;
	  MenuBtn.collider.enabled = false;
	} 
	
	else if(HintWebMode == true){

		// The object is found by the name given when it was created, so that name must stay the
		// same in both places.
		Destroy(GameObject.Find("webViewObjectMenu"));
		
			HintCloseBtn.SetActive (false);
   	    HintWebMode = false;
       AdsImobile.SendMessage("Disp");
	               
	  // メニューバーの　タッチを戻す
	  MenuBg.SetActive (true);
	  HomeBtn.collider.enabled = true;
	  HintBtn.collider.enabled = true;
	  SelectBtn.collider.enabled = true;
	  MenuBtn.collider.enabled = true;
	               
  	 BarManager.SendMessage("nendadbannerShow");

	} 

}



/// <summary>
/// Posts the stored myHash and os integers as form fields and waits for the request to finish; the
/// reply is never read.
/// </summary>
IEnumerator logToServer() {
WWWForm form = new WWWForm();
    form.AddField("myHash", PlayerPrefs.GetInt("myHash"));
    form.AddField("os", PlayerPrefs.GetInt("os"));
    WWW www = new WWW("http://game-server.example/prison/hint_update.php", form);
    yield return www;
}

}
