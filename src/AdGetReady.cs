/*
 * Reads the Android display metrics at startup and stores them in PlayerPrefs for the ad scripts.
 * It saves the density, two scale ratios derived from that density, and a Tablet or Mobile label
 * worked out from the physical screen diagonal. Awake clears the stored values first, so they are
 * measured again every time this component wakes.
 */
using UnityEngine;

public class AdGetReady : MonoBehaviour
{
	void Awake()
	{
		// Because these keys were just deleted, the HasKey check below is always false, so
		// GetDispInfo runs on every Awake.
		PlayerPrefs.DeleteKey("Dpi");
		PlayerPrefs.DeleteKey("DpiRatio");
		PlayerPrefs.DeleteKey("WebDpiRatio");

		if(!PlayerPrefs.HasKey("Dpi")) GetDispInfo();
		Debug.Log("dev_DpiGeeeeeeeeeeT!!!:Dpi==" + PlayerPrefs.GetInt("Dpi"));
		Debug.Log("dev_DpiGeeeeeeeeeeT!!!:DpiRatio==" + PlayerPrefs.GetFloat("DpiRatio"));
		Debug.Log("dev_DpiGeeeeeeeeeeT!!!:WebDpiRatio==" + PlayerPrefs.GetFloat("WebDpiRatio"));
		Debug.Log("dev_DeviceGeeeeeeeeeeT!!!:Device==" + PlayerPrefs.GetString("Device"));
	}

	private void GetDispInfo()
	{
    	AndroidJavaObject metrics = new AndroidJavaObject("android.util.DisplayMetrics");
    	AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
    	AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		if (currentActivity == null)
		{
			Debug.Log("dev_Activity object no found!");
		}
		AndroidJavaObject windowManager = currentActivity.Call<AndroidJavaObject>("getWindowManager");
    	if (windowManager == null)
    	{
			Debug.Log("dev_Window Manager object not found!");
		}
		AndroidJavaObject display = windowManager.Call<AndroidJavaObject>("getDefaultDisplay");
		if (display == null)
		{
			Debug.Log("dev_Display object not found!");
		}
		if(display != null && windowManager != null && currentActivity != null)
		{
			display.Call("getMetrics", metrics);

			int densityDpi = metrics.Get<int>("densityDpi");
			float dpiratioexp;
			float webdpiratioexp;
			// Each known density bucket maps to a pair of ratios, and the two ratios are
			// reciprocals of each other. For example, 320 dpi gives DpiRatio 0.5 and WebDpiRatio
			// 2. Any density that is not listed falls back to 1 and 1, the same as 160 dpi.
			switch (densityDpi){
				case 120:
					dpiratioexp = 1.333f;
					webdpiratioexp = 0.75f;
				    break;
				case 160:
					dpiratioexp = 1f;
					webdpiratioexp = 1f;
				    break;
				case 240:
					dpiratioexp = 0.666f;
					webdpiratioexp = 1.5f;
				    break;
				case 320:
					dpiratioexp = 0.5f;
					webdpiratioexp = 2f;
				    break;
				case 480:
					dpiratioexp = 0.333f;
					webdpiratioexp = 3f;
				    break;
				default:
					dpiratioexp = 1f;
					webdpiratioexp = 1f;
				    break;
			}
			PlayerPrefs.SetInt ("Dpi", densityDpi);
			PlayerPrefs.SetFloat ("DpiRatio", dpiratioexp);
			PlayerPrefs.SetFloat ("WebDpiRatio", webdpiratioexp);

			int width = metrics.Get<int>("widthPixels");
			int height = metrics.Get<int>("heightPixels");
			float xdpi = metrics.Get<float>("xdpi");
			float ydpi = metrics.Get<float>("ydpi");

			// Pixels divided by dots per inch gives inches along each axis. For example, 1080 x
			// 1920 pixels at 480 dpi gives 2.25 x 4 inches.
			float widthInch = width / xdpi;
			float heightInch = height / ydpi;

			double diagonalInch = Mathf.Sqrt( Mathf.Pow(widthInch, 2) + Mathf.Pow(heightInch, 2) );

			// The diagonal is computed by Pythagoras. In the example, sqrt(2.25² + 4²) ≈ 4.59
			// inches, which is 6.5 or less, so the device is stored as Mobile.
			if (diagonalInch > 6.5) {
				PlayerPrefs.SetString ("Device", "Tablet");
			} else {
				PlayerPrefs.SetString ("Device", "Mobile");
			}
		} else {
			return;
		}
	}
}
