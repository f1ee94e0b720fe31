/*
 * Places the bottom toolbar and the web ad views at the screen edges, then turns ad objects on or
 * off on request. Awake reads the toolbar margin. Outside the "AdFuture" and "StageSelect" scenes
 * it also finds five Nend components by object name and calls AdGo. AdGo, AdOn and AdOff each read
 * the "adEnable" setting, so the views they start, show or hide match the layout chosen at
 * startup. No method here calls the private methods after AdGo, so they are reached by name, as
 * SendMessage does.
 */
using UnityEngine;

public class BarManager : MonoBehaviour {
		
	public GameObject BottomBar;
	
	//広告系
	//WebViewでの広告アイコン
	public GameObject AdWebViewIcon;
	//広告Topview
	public GameObject AdViewTop;
	//広告Bottomview
	public GameObject AdViewBottom;
						
		
	/// <summary>
	/// Overwritten in Awake from "toolPos", which gives 0 when the key is missing. It is added to
	/// the toolbar height only in modes 2 and 3.
	/// </summary>
	public float tool_margin = 0f;
		
		
	public Vector3 BottomPos;
	public Vector3 AdViewBottomPos;

	/// <summary>
	/// World y of a screen point raised by the bottom ad sprite's untrimmed height times
	/// "WebDpiRatio". For example, a height of 50 and a ratio of 2 give screen y 100, converted to
	/// world y.
	/// </summary>
	public float BottomPos_y;	
		
	public GameObject Toolarea;
		
		
	private float AdViewTop_pos_z;
	private Vector3 AdViewTop_pos;
		
	/// <summary>
	/// These stay null in the skipped scenes. Methods that call Show or Hide on them assume Awake
	/// filled them.
	/// </summary>
	NendAdBanner nendadbigbanner = null;
	NendAdBanner nendadbannerT = null;
	NendAdBanner nendadbannerB = null;
	NendAdIcon nendadicon = null;
	NendAdIcon nendadicon2 = null;	
		
	void Awake(){
			tool_margin = PlayerPrefs.GetFloat("toolPos");
			// Inside this block, a missing named object makes GetComponent fail on null, so every
			// one of the five objects must exist in the scene.
			if (Application.loadedLevelName != "AdFuture" && Application.loadedLevelName != "StageSelect")
			{
				nendadbannerT = GameObject.Find("NendAdBannerT").GetComponent("NendAdBanner") as NendAdBanner;
				nendadbannerB = GameObject.Find("NendAdBannerB").GetComponent("NendAdBanner") as NendAdBanner;
				nendadbigbanner = GameObject.Find("AdNendBigBanner").GetComponent("NendAdBanner") as NendAdBanner;
				nendadicon = GameObject.Find("AdNendIcon").GetComponent("NendAdIcon") as NendAdIcon;
				nendadicon2 = GameObject.Find("AdNendIcon2").GetComponent("NendAdIcon") as NendAdIcon;
				
				AdGo();
			}
	}
		
	void Start(){
	}

		
	void AdGo()
	{
			tk2dSprite AdViewBottomSprite = AdViewBottom.GetComponent<tk2dSprite>();
			// Computed for every mode but used only by modes 2 and 3, where a bottom ad takes the
			// screen bottom.
			BottomPos_y = Camera.main.ScreenToWorldPoint( new Vector3( Screen.width*0.5f , AdViewBottomSprite.GetUntrimmedBounds().size.y * PlayerPrefs.GetFloat("WebDpiRatio"), 0 ) ).y;

			Debug.Log ("adEnable" + PlayerPrefs.GetInt("adEnable"));
			
			// Mode 0 has no ads, 1 has a top ad, 2 a bottom ad and 3 both. Any other value leaves
			// every object where it was.
			switch(PlayerPrefs.GetInt("adEnable")){
	
				case 0:		
					// Screen point (width/2, 0) is the bottom centre, so with no bottom ad the
					// toolbar sits on the edge. Its own z is kept.
					BottomPos = Camera.main.ScreenToWorldPoint( new Vector3( Screen.width*0.5f , 0, 0 ) );
					BottomBar.transform.position = new Vector3( BottomPos.x , BottomPos.y , BottomBar.transform.position.z );
				break;
	
				case 1: //ウェブ上部広告
					AdViewTop_pos_z  = AdViewTop.transform.position.z; 
					// The Vector2 becomes a Vector3 with z 0. The view's previous z, saved just
					// above, is restored so its depth does not change.
					AdViewTop_pos =  Camera.main.ScreenToWorldPoint( new Vector2( Screen.width*0.5f , Screen.height ) );
					AdViewTop.transform.position = new Vector3(AdViewTop_pos.x ,AdViewTop_pos.y, AdViewTop_pos_z );
					BottomPos = Camera.main.ScreenToWorldPoint( new Vector3( Screen.width*0.5f , 0, 0 ) );
					BottomBar.transform.position = new Vector3( BottomPos.x , BottomPos.y , BottomBar.transform.position.z );
					
					AdViewTop.SendMessage("DispStart");
					AdWebViewIcon.SendMessage("AdcpcDisp");
					break;

				case 2: //ウェブ下部広告
					// Only x is taken from this point. The y is BottomPos_y plus the margin, which
					// lifts the toolbar above the bottom ad.
					BottomPos = Camera.main.ScreenToWorldPoint( new Vector3( Screen.width*0.5f , BottomPos_y, 0 ) );
					BottomBar.transform.position = new Vector3( BottomPos.x , BottomPos_y +  tool_margin , BottomBar.transform.position.z );
					
		
					AdViewBottomPos  = Camera.main.ScreenToWorldPoint( new Vector3( Screen.width*0.5f , 0 , 0) );
					AdViewBottom.transform.position = new Vector3( AdViewBottomPos.x  , AdViewBottomPos.y , AdViewBottom.transform.position.z );
				
					// Sent after the view has been moved to the bottom edge.
					AdViewBottom.SendMessage("DispStart");
					AdWebViewIcon.SendMessage("AdcpcDisp");
					break;
		
				case 3:
					BottomPos = Camera.main.ScreenToWorldPoint( new Vector3( Screen.width*0.5f , BottomPos_y, 0 ) );
					BottomBar.transform.position = new Vector3( BottomPos.x , BottomPos_y +  tool_margin ,BottomBar.transform.position.z ) ;

					AdViewTop_pos_z  = AdViewTop.transform.position.z; 
					AdViewTop_pos =  Camera.main.ScreenToWorldPoint( new Vector2( Screen.width*0.5f , Screen.height ) );
					AdViewTop.transform.position = new Vector3(AdViewTop_pos.x ,AdViewTop_pos.y, AdViewTop_pos_z );
		
		
					AdViewBottomPos  = Camera.main.ScreenToWorldPoint( new Vector3( Screen.width*0.5f , 0 , 0 ) );
					AdViewBottom.transform.position = new Vector3( AdViewBottomPos.x , AdViewBottomPos.y , AdViewBottom.transform.position.z );
		
		
					AdViewTop.SendMessage("DispStart");
					AdViewBottom.SendMessage("DispStart");
					AdWebViewIcon.SendMessage("AdcpcDisp");
				
				break;
			}
	}
		
		
	/// <summary>
	/// Shows the web ad icon and the views for the current mode. Mode 0 or an unknown value shows
	/// nothing.
	/// </summary>
	void AdOn(){
			switch(PlayerPrefs.GetInt("adEnable")){
				case 1:					
					AdWebViewIcon.SendMessage("VisibilityOn");
					AdViewTop.SendMessage("VisibilityOn");
					break;
		
				case 2:
					AdWebViewIcon.SendMessage("VisibilityOn");
					AdViewBottom.SendMessage("VisibilityOn");
					break;
	
				case 3:
					AdWebViewIcon.SendMessage("VisibilityOn");
					AdViewTop.SendMessage("VisibilityOn");
					AdViewBottom.SendMessage("VisibilityOn");
					break;
			} 
	}
		
		
	/// <summary>
	/// Hides only the mode's views and leaves AdWebViewIcon as it is. AdWEbViewIconOff and
	/// AdDisplayOff hide the icon.
	/// </summary>
	void AdOff(){
		switch(PlayerPrefs.GetInt("adEnable")){
			case 1:
				AdViewTop.SendMessage("VisibilityOff");
				break;
		
			case 2:
				AdViewBottom.SendMessage("VisibilityOff");
				break;
	
			case 3:
				AdViewTop.SendMessage("VisibilityOff");
				AdViewBottom.SendMessage("VisibilityOff");
				break;
		} 
	}
		
	/// <summary>
	/// Ignores "adEnable" and shows both views and the icon, even in mode 0.
	/// </summary>
	void AdDisplayOn()
	{
			AdViewTop.SendMessage("VisibilityOn");
			AdViewBottom.SendMessage("VisibilityOn");
			AdWebViewIcon.SendMessage("VisibilityOn");
	}
		
		
	void AdDisplayOff()
	{
			AdViewTop.SendMessage("VisibilityOff");
			AdViewBottom.SendMessage("VisibilityOff");
			AdWebViewIcon.SendMessage("VisibilityOff");
	}
	
		
	/// <summary>
	/// Swaps the Nend ads: both icons are shown and the big banner is hidden. AdWEbViewIconOff does
	/// the reverse.
	/// </summary>
	void AdWEbViewIconOn(){
		AdWebViewIcon.SendMessage("VisibilityOn");
		
		nendadicon.Show();
		nendadicon2.Show();
		nendadbigbanner.Hide();
	}
		
	void AdViewBottomOn(){
	}
		
	void AdViewTopOn(){
	}
		
		
	void AdWEbViewIconOff()
	{
			AdWebViewIcon.SendMessage("VisibilityOff");
			nendadicon.Hide();
			nendadicon2.Hide();
			
			nendadbigbanner.Show();
	}
	
	/// <summary>
	/// Hides the big banner along with the top and bottom banners. nendadbannerShow brings back
	/// only the top and bottom ones.
	/// </summary>
	void nendadbannerHide()
	{
			nendadbannerT.Hide();
			nendadbannerB.Hide();
			nendadbigbanner.Hide();
	}
	
	/// <summary>
	/// Touches only the second Nend icon.
	/// </summary>
	void ScreenUpAdOn(){
			nendadicon2.Show();
	}
	
	void ScreenUpAdOff(){
			nendadicon2.Hide();
	}

	void nendadbannerShow(){
			nendadbannerT.Show();
			nendadbannerB.Show();
	}
		
	void AdViewBottomOff(){
	}
		
	void AdViewTopOff(){
	}

}
