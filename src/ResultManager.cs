/*
 * Counts the unlocked entries among the PlayerPrefs keys Girl0 to Girl14 and saves that count.
 * After a short delay it shows the header banner when ads are enabled, then posts the hash, score,
 * OS and count to a server.
 */
using UnityEngine;
using System.Collections;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

public class ResultManager : MonoBehaviour {
    public bool alreadyDisplayed;
    private InstallCheckPlugin ic;
    private string url;
    public GameObject AdWebViewBottom;
    public GameObject AdWebViewHeadBaner;
    public int[] GirlNum;
    public int ItemGetCnt;

    void Start() {
        int SavedCnt = PlayerPrefs.GetInt("GetItemCnt");

        // Checks the count saved by the last count, before the loop below counts again.
        if (SavedCnt == 10) {
            // When the saved count is exactly 10, keys Girl10 to Girl14 are set here, and the loop
            // below counts them in this same run.
            PlayerPrefs.SetInt("Girl10", 1);
            PlayerPrefs.SetInt("Girl11", 1);
            PlayerPrefs.SetInt("Girl12", 1);
            PlayerPrefs.SetInt("Girl13", 1);
            PlayerPrefs.SetInt("Girl14", 1);
        }
        GirlNum = new int[15];
        for (var i = 0; i < GirlNum.Length; i++) {
            // The increment is overwritten by the next line, so each entry ends up as the stored
            // flag.
            GirlNum[i]++;
            GirlNum[i] = PlayerPrefs.GetInt("Girl" + i);
            if (GirlNum[i] == 1) {
                // ItemGetCnt starts from its serialized value. GetItemCnt is rewritten only when
                // at least one flag is 1, so with no flags set the previously saved count stays.
                ItemGetCnt++;
                PlayerPrefs.SetInt("GetItemCnt",ItemGetCnt);
            }
        }
        StartCoroutine(boot());
			
    }
	
	public IEnumerator boot(){
		yield return new WaitForSeconds(0.3f);
		
		if (PlayerPrefs.GetInt("adEnable") >= 1) {
			AdWebViewHeadBaner.SendMessage("EscapeBanerDisp");
			Invoke("AdVisibilityOn", 2);
		}
		
		// The upload starts after the 0.3 second wait, whatever the adEnable value is.
		StartCoroutine (logToServer());
	
	
		yield return 0;
	
	}
	
	private void AdVisibilityOn() {
    }
	
	IEnumerator logToServer()
    {
        Debug.LogWarning("GetItemCnt" + PlayerPrefs.GetInt("GetItemCnt"));
        WWWForm form = new WWWForm();
        // Keys missing from PlayerPrefs are sent as 0.
        form.AddField("myHash", PlayerPrefs.GetInt("myHash"));
        form.AddField("MyScore", PlayerPrefs.GetInt("MyScore"));
        form.AddField("os", PlayerPrefs.GetInt("os"));
        form.AddField("getitemcount", PlayerPrefs.GetInt("GetItemCnt"));
		WWW www = new WWW("http://game-server.example/prison/clear_update.php", form);
		// The coroutine waits for the request to finish but does not read the response.
		yield return www;
		
	}
}
