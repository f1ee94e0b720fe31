/*
 * Tracks four secret collectibles saved in PlayerPrefs as SecretItemNum1 to SecretItemNum4, where
 * 1 means collected, and assembles the bomb. Start counts the saved items, stores GetItemNum 4
 * when all four are held, and shows each collected item. AddItem records a first find and slides
 * in a banner. MakeBomb draws pieces onto BomPos, hides them and sends BombComplete to Manager.
 */
using UnityEngine;
using System.Collections;
	
public class EscapeManager : MonoBehaviour {

		
		public GameObject Manager;
		public GameObject ItemManager;

		/// <summary>
		/// Slots 0 to 3 mirror the four saved items; slot 4 is the detonator shown by DetonatorOn.
		/// </summary>
		public GameObject[] SecretItem = new GameObject[5];

		public int GetItemNum;

		public int[] ItemGetCnt = new int[4];

		public Vector3 BomPos;



		void Start ()
		{			
						GetItemNum = 0;

						for (int i = 1; i <= 4; i++) {
								if (PlayerPrefs.GetInt ("SecretItemNum" + i) == 1) {
										Debug.Log ("SecretItemNum" + PlayerPrefs.GetInt ("SecretItemNum" + i));
										GetItemNum++;
								}
						}

						if (GetItemNum == 4) {
								PlayerPrefs.SetInt ("GetItemNum", 4);
						}
						
						// SecretItem[1]'s starting local position is where MakeBomb gathers the
						// other pieces.
						BomPos = SecretItem [1].transform.localPosition;

						for (int i = 1; i <= 4; i++) {
								ItemGetCnt [i - 1] =PlayerPrefs.GetInt ("SecretItemNum" + i);
								if (ItemGetCnt [i - 1] == 1) {
										SecretItem [i - 1].SetActive (true);
										Debug.Log ("SecretItemNum" + i);
								}
						}
						
				}

		void AddItem (int num)
		{
						// Hides the first active object named SecretItem on every call, even for
						// an item already saved.
						GameObject.Find ("SecretItem").SetActive (false);
						Singleton<SoundManager>.Instance.PlaySE ((int)SoundManager.SE.ItemGet, false);

						// Only a first find is saved, shown and announced; a repeat just plays the
						// sound.
						if (PlayerPrefs.GetInt ("SecretItemNum" + num) == 0) {
								PlayerPrefs.SetInt ("SecretItemNum" + num, 1);
								SecretItem [num - 1].SetActive (true);
								StartCoroutine (GetAnimeStart ());
						}
				}

		void PipeColliderOn ()
		{
						SecretItem [1].collider.enabled = true;
				}
				
		void DetonatorOn ()
				{
						Singleton<SoundManager>.Instance.PlaySE ((int)SoundManager.SE.ItemGet, false);

						SecretItem [4].SetActive (true);
						Manager.SendMessage ("DetonatorGet");
				}

				void MakeBombStart ()
				{
						StartCoroutine (MakeBomb (2));
				}

				/// <summary>
				/// Waits 1 s. Then, for about sec seconds, it restarts 2 s tweens toward BomPos
				/// every frame for items 0, 2, 3 and 4. Item 0 keeps its own z; the others take
				/// item 1's z. All four are hidden afterwards.
				/// </summary>
				public IEnumerator MakeBomb (float sec)
				{
						yield return new WaitForSeconds (1);
						var aTime = 0.0f;
						while (aTime < sec) {
								aTime += Time.deltaTime;
								Go.to (SecretItem [0].transform, 2f, new GoTweenConfig ().localPosition (
										new Vector3 (BomPos.x, BomPos.y, SecretItem [0].transform.localPosition.z)));
								Go.to (SecretItem [2].transform, 2f, new GoTweenConfig ().localPosition (
										new Vector3 (BomPos.x, BomPos.y, SecretItem [1].transform.localPosition.z)));
								Go.to (SecretItem [3].transform, 2f, new GoTweenConfig ().localPosition (
										new Vector3 (BomPos.x, BomPos.y, SecretItem [1].transform.localPosition.z)));
								Go.to (SecretItem [4].transform, 2f, new GoTweenConfig ().localPosition (
										new Vector3 (BomPos.x, BomPos.y, SecretItem [1].transform.localPosition.z)));

								Debug.Log ("joint_ok");
								yield return 0;
						}	

						SecretItem [0].SetActive (false);
						SecretItem [2].SetActive (false);
						SecretItem [3].SetActive (false);
						SecretItem [4].SetActive (false);

						Singleton<SoundManager>.Instance.PlaySE ((int)SoundManager.SE.Bomb, false);
						
						Manager.SendMessage ("BombComplete");
				}
		

		/// <summary>
		/// The banner slides to x 0 in 0.2 s, stays 1.5 s, then slides out to x 500.
		/// </summary>
		private IEnumerator GetAnimeStart ()
		{
						tk2dSprite GetAnime = GameObject.Find ("CollectionGet").GetComponent <tk2dSprite> ();
						Go.to (GetAnime.transform, 0.2f, new GoTweenConfig ().localPosition (
				new Vector3 (0, GetAnime.transform.localPosition.y, GetAnime.transform.localPosition.z))
								.onComplete (c => {
								}));
						yield return new WaitForSeconds (1.5f);
						Go.to (GetAnime.transform, 0.2f, new GoTweenConfig ().localPosition (
								new Vector3 (500, GetAnime.transform.localPosition.y, GetAnime.transform.localPosition.z))
								.onComplete (c => {
								}));
				}

}
