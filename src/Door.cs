/*
 * DoorMove acts on ClearFLG, which FocusState and ClearState both set to the value passed. While
 * it is false, DoorMove plays the rejection clip and sends DoorNg to Manager; outside the scene
 * named 1st, it also sends ScaleUpStat(false) to BtnManager. Once true, the door switches to its
 * open sprite, turns off its own collider and turns on ClearObj's collider.
 */
using UnityEngine;

public class Door : MonoBehaviour
{
	
	public GameObject Manager;
	public GameObject BtnManager;
	public GameObject ClearObj;

	public bool ClearFLG;
	
	public AudioClip DoorOpen;
	public AudioClip DoorBatu;
	public AudioClip KeyOpen;

	void Start ()
	{		
	}

	private void FocusState (bool stat)
	{
		if (stat == false) {
			ClearFLG = false;
		} else if (stat) {
			ClearFLG = true;
		}
	}

	private void ClearState (bool clearstat)
	{
		if (clearstat == false) {
			ClearFLG = false;
		} else if (clearstat == true) {
			ClearFLG = true;
		}
	}
	
	void DoorMove()
	{
		if (ClearFLG == false) {
			audio.clip = DoorBatu;
			audio.Play();		
			Manager.SendMessage ("DoorNg");
			if (Application.loadedLevelName != "1st") {
				this.BtnManager.SendMessage("ScaleUpStat",false);
			}
		}
		else
		{
			audio.clip = DoorOpen;
			audio.Play();
			
			collider.enabled = false;

			tk2dSprite DoorAnim = GameObject.Find ("Door").GetComponent <tk2dSprite>();
			DoorAnim.SetSprite("main_door_open");

			ClearObj.collider.enabled = true;
		}
	}
}
