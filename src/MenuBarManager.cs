/*
 * Toggles a menu bar open and closed on each click. Opening hides the ads chosen by AdState, shows
 * MenuBg, makes the button opaque and rotates the bar to 0 degrees. Closing reverses each step and
 * rotates the bar to 90 degrees. MenubarFlg records which state is current.
 */
using UnityEngine;

public class MenuBarManager : MonoBehaviour {
	public tk2dSprite MenubarSprite;
	public bool MenubarFlg;
	public tk2dSprite MenubarBtnSprite;
	public GameObject MenuBg;
	
	//アドレスを変更したオブジェクトを入れる
	public GameObject AdWebViewIcon;
	public GameObject AdHeaderBanner;
	public GameObject BarManager;

	//AD有無使用変数
	public int AdState;
	
	// Use this for initialization
	void Start () {
		AdState = PlayerPrefs.GetInt("adEnable"); //0:なし 1:上 2:下 3:上下表示
		// The collider is enabled only after 13 seconds, so clicks before then are ignored.
		Invoke ("BtnColliderStart", 13);
	}

	void BtnColliderStart()
	{
		collider.enabled = true;
	}
	
	void OnMouseDown(){
		if (MenubarFlg != true) {
			Singleton<SoundManager>.Instance.PlaySE ((int)SoundManager.SEID.SE_BTNDOWN, false);
			// AdState 1 hides icon and top, 2 icon and bottom, 3 all three.
			if(AdState >= 1)
			{
				BarManager.SendMessage("AdWEbViewIconOff");
			}
			if(AdState == 1 || AdState == 3)
			{
				BarManager.SendMessage("AdViewTopOff");
			}
			if(AdState == 2 || AdState == 3)
			{
				BarManager.SendMessage("AdViewBottomOff");
			}
			// The button takes no clicks while the 0.1 second rotation runs; onComplete re-enables
			// it.
			MenubarBtnSprite.collider.enabled = false;
			MenubarBtnSprite.color = new Color (MenubarBtnSprite.color.r, MenubarBtnSprite.color.g, MenubarBtnSprite.color.b, 1.0f);
			MenuBg.SetActive (true);
			Go.to (MenubarSprite.transform, 0.1f, new GoTweenConfig ()
						.rotation (new Vector3 (0, 0, 0), false)
						.onComplete ((c) => {
								MenubarBtnSprite.collider.enabled = true;
						})
				);

			MenubarFlg = true;
				
		} else if (MenubarFlg == true) {
				Singleton<SoundManager>.Instance.PlaySE ((int)SoundManager.SEID.SE_BTNUP, false);
				if(AdState >= 1)
				{
				BarManager.SendMessage("AdWEbViewIconOn");
				}
				if(AdState == 1 || AdState == 3)
				{
				BarManager.SendMessage("AdViewTopOn");
				}
				if(AdState == 2 || AdState == 3)
				{
				BarManager.SendMessage("AdViewBottomOn");
				}
				MenubarBtnSprite.collider.enabled = false;
				// Alpha 0.265 dims the button while the menu is closed.
				MenubarBtnSprite.color = new Color (MenubarBtnSprite.color.r, MenubarBtnSprite.color.g, MenubarBtnSprite.color.b, 0.265f);
				MenuBg.SetActive (false);
				Go.to (MenubarSprite.transform, 0.1f, new GoTweenConfig ()
					.rotation (new Vector3 (0, 0, 90), false)
					.onComplete ((c) => {
						MenubarBtnSprite.collider.enabled = true;
					})
				);
				
				MenubarFlg = false;
		}
	}

}
