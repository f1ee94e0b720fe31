/*
 * Downloads a settings XML document and copies its ad rates, ad switch, tool position and wall
 * mode into PlayerPrefs, skipping the download while the last fetch is still inside the refresh
 * window. Awake appends the version stored in PlayerPrefs to the request URL. LoadingXml later
 * overwrites that key with the current application version, so the URL carries whatever was stored
 * when Awake ran. LoadingXml compares the saved fetch time with now plus updateRag minutes and
 * returns early when the saved time is later.
 */
using UnityEngine;
using System.Xml;
public class LoadXml : MonoBehaviour {
	int scoreRate;
	int nendRate;
	int imobileRate;
	int bigNendRate;
	int adEnable;
	int adEnableGameHeader;
	int actadRate;
	int webviewModeRate;
	float toolPos;
	int wallmode;
	string XMLFilePath = "http://game-server.example/prison/initprison.php?os=android&aid=10052";
	/// <summary>
	/// Refresh window in minutes, negative so AddMinutes looks back: with -1, a fetch saved 30
	/// seconds ago is later than now minus one minute, so the update is skipped.
	/// </summary>
	int updateRag=-1;
	XmlDocument doc;
	XmlNodeList nodeListtext;
	void Awake () {
		XMLFilePath = XMLFilePath + "&version="+PlayerPrefs.GetString("version");
		Debug.Log("XMLFilePath"+XMLFilePath);
	}
	void LoadingXml () {
		// force set versionOS
		PlayerPrefs.SetString("version", Constans.APPLI.VERSION);
		Debug.Log("LoadXml:"+ XMLFilePath);
		Debug.Log("LoadXml:before_15min="+System.DateTime.Now.AddMinutes(updateRag).ToString());
		Debug.Log("LoadXml:prefsdate="+System.DateTime.Parse(PlayerPrefs.GetString("getSettingXmlTime","01/01/2000 00:00:00")));
		Debug.Log("compeaaaaaaaaaa="+System.DateTime.Compare(System.DateTime.Now.AddMinutes(updateRag),System.DateTime.Parse(PlayerPrefs.GetString("getSettingXmlTime","01/01/2000 00:00:00"))));
		// A result below 0 means the shifted current time is earlier than the saved fetch time. A
		// missing key falls back to an old default, so a first run takes the update path.
		if(System.DateTime.Compare(System.DateTime.Now.AddMinutes(updateRag),System.DateTime.Parse(PlayerPrefs.GetString("getSettingXmlTime","01/01/2000 00:00:00")))<0)
		{
			Debug.Log(" LoadXml:dont update");
			return;
		}
		else{
			Debug.Log("LoadXml:start update");
		}
		// The timestamp is stored before the download, so if Load throws, later calls inside the
		// window still skip.
		PlayerPrefs.SetString("getSettingXmlTime",System.DateTime.Now.ToString());
		doc = new XmlDocument();
		doc.XmlResolver = null;
		doc.Load(XMLFilePath);
		
		//nendrate XML
		nodeListtext = doc.SelectNodes ("settings/nendorate");
		// Only the first matching node is read. If an element is absent, the list indexer returns
		// null and InnerText throws, which ends the method after the settings already stored.
		Debug.Log("nendRate="+nodeListtext[0].InnerText);
		// TryParse writes only parsed values, so text that is not an integer leaves the previous
		// PlayerPrefs value in place.
		if (int.TryParse(nodeListtext[0].InnerText,out nendRate)) {
			PlayerPrefs.SetInt("nendRate",nendRate);
		}
		
		//imobilerate XML
		nodeListtext = doc.SelectNodes ("settings/imobilerate");
		Debug.Log("imobileRate="+nodeListtext[0].InnerText);
		if (int.TryParse(nodeListtext[0].InnerText,out imobileRate)) {
			PlayerPrefs.SetInt("imobileRate",imobileRate);
		}
		//actadrerate XML
		nodeListtext = doc.SelectNodes ("settings/actadrate");
		Debug.Log("actadRate="+nodeListtext[0].InnerText);
		if (int.TryParse(nodeListtext[0].InnerText,out actadRate)) {
			PlayerPrefs.SetInt("actadRate",actadRate);
		}
		//actadpackage
		nodeListtext = doc.SelectNodes ("settings/actadpackage");
		Debug.Log("actadPackage="+nodeListtext[0].InnerText);

		// The package name is stored as raw text, without the TryParse step used for the numeric
		// settings.
		PlayerPrefs.SetString("actadPackage",nodeListtext[0].InnerText);
		//bignendrate XML
		nodeListtext = doc.SelectNodes ("settings/bignendrate");
		Debug.Log("bigNendRate="+nodeListtext[0].InnerText);
		if (int.TryParse(nodeListtext[0].InnerText,out bigNendRate)) {
			PlayerPrefs.SetInt("bigNendRate",bigNendRate);
		}
		//webviewmoderate XML
		nodeListtext = doc.SelectNodes ("settings/webviewmoderate");
		Debug.Log("webviewModeRate="+nodeListtext[0].InnerText);
		if (int.TryParse(nodeListtext[0].InnerText,out webviewModeRate)) {
			PlayerPrefs.SetInt("webviewModeRate",webviewModeRate);
		}
		
		//enable XML
		nodeListtext = doc.SelectNodes ("settings/adenable");
		Debug.Log("adEnable="+nodeListtext[0].InnerText);
		if (int.TryParse(nodeListtext[0].InnerText,out adEnable)) {
			PlayerPrefs.SetInt("adEnable",adEnable);
		}
		//toolpos XML
		nodeListtext = doc.SelectNodes ("settings/toolpos");
		Debug.Log("toolPos="+nodeListtext[0].InnerText);
		// float.TryParse reads the text using the device's current culture for the decimal
		// separator.
		if (float.TryParse(nodeListtext[0].InnerText,out toolPos)) {
			PlayerPrefs.SetFloat("toolPos",toolPos);
		}
		//wallmode XML
		nodeListtext = doc.SelectNodes ("settings/wallmode");
		Debug.Log("wallmode="+nodeListtext[0].InnerText);
		if (int.TryParse(nodeListtext[0].InnerText,out wallmode)) {
			
			// Stored under the key WallMode, capitalised unlike the other keys.
			PlayerPrefs.SetInt("WallMode",wallmode);
		}


	}
}
