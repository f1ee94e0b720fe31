using UnityEngine;

public class HintBtn : MonoBehaviour {

	/// <summary>
	/// Set on each button in the scene; nothing here reads it.
	/// </summary>
	public int StageNo;
	
	// Use this for initialization
	void Start () 
	{
	}

	void HintView ()
	{
	}
}
