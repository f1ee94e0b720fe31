/*
 * Fetches a share message from a server and opens it as a tweet-intent page in the browser.
 */
using UnityEngine;
using System.Collections;
using Prime31;

public class TwitterBtn : MonoBehaviour {

	// Use this for initialization
	void start () {
	
	}

	void SendTwitterBtn () {
		StartCoroutine (sendTwitter ());
	}

	public IEnumerator sendTwitter() {
		string getMessageUrl = "http://game-server.example/prison/twitter/str_a.php";
		WWWForm form = new WWWForm();
		form.AddField("com", 0);
		// The best stage reached is sent as the point value.
		form.AddField("point", PlayerPrefs.GetInt("MyScore"));
		WWW www = new WWW(getMessageUrl, form);
		yield return www;
		
		// Debug
		Debug.Log(www.text);

				string format = "https://twitter.com/intent/tweet?&text={0}";
				// The server reply is URL-escaped so it can be placed in the text parameter.
				string url = string.Format (format, WWW.EscapeURL (www.text));
				Application.OpenURL (url);
	}
}
