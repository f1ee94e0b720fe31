/*
 * Prepares the title screen: it requests an XML reload, fills missing PlayerPrefs defaults and
 * posts player stats to a server. It then picks either the install-check ad window or the banner
 * ads. Awake sends LoadingXml and finds the Nend icon. Start runs the boot and logToServer
 * coroutines, and the XML reload is sent again whenever the app pauses.
 */
using UnityEngine;
using System.Collections;
using System;

public class TitleManager : MonoBehaviour {
	
	public GameObject LoadXml;
	
	public bool alreadyDisplayed = false;
	
	private InstallCheckPlugin ic = null;
	private string url;
	
	public GameObject AdBottomBanner;
	public GameObject AdEscapeBaner;
	public GameObject AdsImobile;
	public GameObject AdView;
	public GameObject AdWindowBg;		
	
	private NendAdIcon nendadicon;
	
	void Awake(){
		LoadXml.SendMessage( "LoadingXml" );
		nendadicon = GameObject.Find("AdNendIcon").GetComponent("NendAdIcon") as NendAdIcon;
	}
	
	void Start(){
		
		StartCoroutine( boot() );	
		
		if( !PlayerPrefs.HasKey( "MyScore" ) ) PlayerPrefs.SetInt( "MyScore", 0 );
		if(!PlayerPrefs.HasKey("myHash")){
			// The upper bound is exclusive for ints, so the value falls in 111111111–999999998.
			int myHash =  UnityEngine.Random.Range(111111111,999999999);
			PlayerPrefs.SetInt("myHash",myHash);
		}								
		
		
		if(!PlayerPrefs.HasKey("os")){
			PlayerPrefs.SetInt("os",1);		
		}
		
		//ハッシュ値があったら更新情報を送信
		if(PlayerPrefs.HasKey("myHash")){
			StartCoroutine(logToServer());
		}
		
		
		// Range(0,100) yields 0–99, and ten of those values are below 10, so this is a 10% chance.
		if (Application.loadedLevelName == "Title" &&UnityEngine.Random.Range(0,100) <10)
		{
			NativeAlertObject.ShowAlert("aid=10052");
		}
	}
	
	public IEnumerator boot(){
		yield return new WaitForSeconds(0.3f);
		// Range(0,10) yields 0–9. With "actadRate" 3, the values 0–2 pass, a 30% chance; 0 never
		// passes, and 10 or more always passes.
		if(UnityEngine.Random.Range(0,10) <  PlayerPrefs.GetInt("actadRate") ){
			InstallCheck();
			
			// ableDisplay reads ic, so it must come after InstallCheck has added the plugin.
			if(!ableDisplay()){
				AdWindowBg.transform.position = new Vector3(307,381, -12 );	
				
				AdView.SendMessage("AdViewDisp");
			}
		}else{
			if(PlayerPrefs.GetInt("adEnable") >= 1){
				AdEscapeBaner.SendMessage("EscapeBanerDisp");
				AdBottomBanner.SendMessage("DispStart");
				
				// The banner gets DispStart now and becomes visible two seconds later.
				Invoke("AdVisibilityOn",  2.0f  );
				
				nendadicon.Show();
				
			}
		}
	}

	
	void AdVisibilityOn(){
		this.AdBottomBanner.SendMessage("VisibilityOn");	
	}		
	
	
	void OnApplicationPause(bool pause){
		if(pause) LoadXml.SendMessage( "LoadingXml" );
	}
	
	private void InstallCheck(){
		
		url = "http://game-api.example/prison/actad.php?os=" + PlayerPrefs.GetInt("os") + "&version=" + PlayerPrefs.GetString("version");
		
		// Each call adds another InstallCheckPlugin component to this object.
		ic = gameObject.AddComponent<InstallCheckPlugin>();
	}
	
	
	
	public bool ableDisplay(){
		Debug.Log("ActAd: ========================================="+ PlayerPrefs.GetString ("actadPackage","-") );
		if(ic.isInstalled(PlayerPrefs.GetString ("actadPackage" ))){
			Debug.Log( "ActAd: already installed : package=" + PlayerPrefs.GetString ("actadPackage" ) );
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Posts the hash, score, OS and item count. The response is waited for but not read.
	/// </summary>
	private IEnumerator logToServer(){
        WWWForm form = new WWWForm();
		
		form.AddField("myHash",PlayerPrefs.GetInt("myHash"));
		form.AddField("MyScore",PlayerPrefs.GetInt("MyScore"));
		form.AddField("os",PlayerPrefs.GetInt("os"));
		form.AddField("getitemcount",PlayerPrefs.GetInt("GetItemCnt"));
		
		WWW www = new WWW("http://game-api.example/prison/clear_update.php", form);
        yield return www;
		
    }
	
}
