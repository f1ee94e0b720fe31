/*
 * After a stored delay, this moves a backdrop into view and shows a large banner. A tap on this
 * object hides the banner and returns the backdrop to the position captured in Awake.
 */
using UnityEngine;

public class SSBigBanner : MonoBehaviour
{
	public GameObject AdWindowBg;
	private NendAdBanner AdNendBigBanner;
	public Vector3 BasePos;
	public float SSTime;

	void Awake()
	{
		AdNendBigBanner = GameObject.Find("AdNendBigBanner").GetComponent<NendAdBanner>();
		BasePos = AdWindowBg.transform.position;
	}

	void Start()
	{
		if(PlayerPrefs.GetInt("adEnable") >= 1){
			SSTime = PlayerPrefs.GetFloat("SSTime", 1.0F);
			// The delay defaults to 1 second when SSTime is not stored. Nothing is scheduled when
			// adEnable is below 1.
			Invoke ("AdOn", SSTime);
		}
	}

	void Update()
	{}

	void AdOn()
	{
		AdWindowBg.transform.position = new Vector3(320,480,-300);
		AdNendBigBanner.Show();
	}

	/// <summary>
	/// BasePos holds the backdrop position recorded in Awake, before AdOn moved it.
	/// </summary>
	void OnMouseDown()
	{
		AdNendBigBanner.Hide();
		AdWindowBg.transform.position = BasePos;
	}
}
