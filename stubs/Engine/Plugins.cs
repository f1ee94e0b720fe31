// Stand-ins for the Android plug-ins the game calls: web views, nend, i-mobile, the install check,
// native alerts, push, GameFeat, and the Twitter types. None is the real SDK: each prints what it
// would show (URL, margins, visible or not) and keeps that state for the player's `show`.
using System;
using UnityEngine;

public class AdViewBase : MonoBehaviour
{
	public string Url;
	public int[] Margins;
	public bool Visible;

	public void SetMargins (int left, int top, int right, int bottom)
	{
		Margins = new[] { left, top, right, bottom };
		Host.Print ("[" + name + "] margins " + left + "," + top + "," + right + "," + bottom);
	}

	public void SetVisibility (bool visible)
	{
		Visible = visible;
		Host.Print ("[" + name + "] " + (visible ? "visible" : "hidden"));
	}

	public override string ToString ()
	{
		return (Visible ? "visible" : "hidden") + (Url == null ? "" : " " + Url) + (Margins == null ? "" : " margins " + string.Join (",", Margins));
	}
}

public class WebViewObject : AdViewBase
{
	Action<string> callback;

	public void Init (Action<string> cb) { callback = cb; }

	public void LoadURLWithData (string url)
	{
		Url = url;
		Host.Print ("[" + name + "] load " + url);
	}

	public void EvaluateJS (string js) { }
}

public class CpcViewObject : AdViewBase
{
	public void Init (int nendRate, int imobileRate)
	{
		Url = "cpc nendRate=" + nendRate + " imobileRate=" + imobileRate;
		Host.Print ("[" + name + "] " + Url);
	}
}

public class NendViewObject : AdViewBase
{
	public void InitWithInfo (int type, string apiKey)
	{
		Url = "nend type=" + type;
		Host.Print ("[" + name + "] " + Url);
	}
}

public class NendAdBanner : AdViewBase
{
	public void Show () { SetVisibility (true); }
	public void Hide () { SetVisibility (false); }
}

public class NendAdIcon : NendAdBanner { }

public class AdsImobileWall : AdViewBase
{
	public void Disp () { SetVisibility (true); }
}

/// <summary>Answers from the stand-in device's installed packages (ANDROID_PACKAGES).</summary>
public class InstallCheckPlugin : MonoBehaviour
{
	public bool isInstalled (string package) { return Array.IndexOf (AndroidJavaObject.Packages, package) >= 0; }
}

public class NativeAlertObject
{
	public static void ShowAlert (string query) { Host.Print ("[alert] " + query); }
}

public class ANDROIDPushNotificationObject : MonoBehaviour
{
	public void InitGCM (string package, string senderId, string apiKey)
	{
		Host.Print ("[push] registered " + package);
	}
}

namespace Prime31
{
	public static class GFUnityPulugin
	{
		public static void start (string appId) { Host.Print ("[gamefeat] wall " + appId); }
	}
}

namespace Twitter
{
	public class RequestTokenResponse { }
	public class AccessTokenResponse { }
}
