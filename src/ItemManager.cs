/*
 * Keeps a row of hint-item slots, each a tk2dSprite that is shown or hidden, with SpriteName
 * holding the name of the item in the slot at the same index. ItemGet copies a picked-up item's
 * sprite into the slot at ItemEmpty. UseItem sends that slot's stored name to Manager, and
 * UseItemViewDisable clears the slot holding a given name. ItemEmpty carries the target slot
 * between these calls, and each change sends UseItemFrame with the 1-based slot number to
 * BtnManager.
 */
using UnityEngine;

//アイテム管理
public class ItemManager : MonoBehaviour
{

	public GameObject Manager;
	public GameObject BtnManager;
	private string[] SpriteName;

	//使用アイテム
	public tk2dSprite[] UseItemSprite;

	private int StageItem;
	/// <summary>
	/// Index of the slot the next picked-up item goes into; starts at slot 0.
	/// </summary>
	private int ItemEmpty = 0;

	void Start()
	{
		// Entries start null and are filled only by ItemGet, one per slot.
		SpriteName = new string[UseItemSprite.Length];
	}

	void Update()
	{
	}

	//=============================
	//パズル使用アイテム処理関数
	//=============================
	void UseItem(int UseItemNum)
	{
		// UseItemNum is 1-based, so button 1 maps to slot 0; a press on a hidden slot does
		// nothing.
		if (UseItemSprite[UseItemNum - 1].renderer.enabled)
		{
			Singleton<SoundManager>.Instance.PlaySE((int)SoundManager.SEID.SE_ENTER, false);
			// The stored sprite name is itself the message name Manager receives.
			Manager.SendMessage (SpriteName [UseItemNum - 1]);
			BtnManager.SendMessage("UseItemFrame",UseItemNum);
		}
	}

	//ヒントアイテム陣から消す
	void UseItemViewDisable (string UseItemName)
	{
		bool next = false;
		for (int i = 0; i < UseItemSprite.Length; i ++) {
			if(UseItemName == SpriteName [i])
			{
			SpriteName [i] = string.Empty;
			UseItemSprite [i].renderer.enabled = false;
			UseItemSprite [i].collider.enabled = false;
			UseItemSprite [i].scale = Vector3.one;
			BtnManager.SendMessage("UseItemFrame",i + 1);
			}

			//アイテム交換Empty判定
			if(!UseItemSprite [i].renderer.enabled && !next)
			{
				next = true;
				// Records the lowest-index hidden slot, counting any slot just cleared above, so
				// the next item fills that gap; if no slot is hidden, ItemEmpty keeps its value.
				ItemEmpty = i;
			}
		}
	}
	//枠を消す
	void UseItemFrameDisable(string UseItemName)
	{
		for (int i = 0; i < UseItemSprite.Length; i ++) {
			if(SpriteName [i] == UseItemName)
			{
				BtnManager.SendMessage("UseItemFrame",i + 1);
			}
		}
	}

	//==============================
	//ヒントアイテム取得処理関数
	//==============================
	void ItemGet (int MessageArgment)
	{
		Singleton<SoundManager>.Instance.PlaySE((int)SoundManager.SEID.SE_GETCARD, false);
		tk2dSprite GetItemSprite = GameObject.Find ("Item" + MessageArgment).GetComponent<tk2dSprite> ();
		string GetSpriteName = GetItemSprite.GetCurrentSpriteDef().name;
		Debug.Log (GetSpriteName);

		// If ItemEmpty is out of range or its slot is already shown, nothing is placed, but the
		// sound and the message to Manager still happen.
		if(ItemEmpty < UseItemSprite.Length && !UseItemSprite[ItemEmpty].renderer.enabled)
		{
			UseItemSprite [ItemEmpty].spriteId = GetItemSprite.spriteId;
			SpriteName [ItemEmpty] = GetSpriteName;
			UseItemSprite [ItemEmpty].renderer.enabled = true;
			UseItemSprite [ItemEmpty].collider.enabled = true;
			UseItemSprite [ItemEmpty].scale = Vector3.one;
			Vector3 ItemSize = UseItemSprite [ItemEmpty].GetUntrimmedBounds().size;
			//ヒントアイテムのスケール伸ばし
			float MaxSize = System.Math.Max(ItemSize.x, ItemSize.y);
			// The scale was reset to one before measuring; the longer side is stretched to 86
			// units, so bounds of 43 by 20 give a ratio of 2.
			float ScaleRatio = 86 / MaxSize;
			UseItemSprite [ItemEmpty].scale = new Vector3 (ScaleRatio,ScaleRatio,1.0f);
		}
		// ItemEmpty becomes the count of shown slots: with slots 0 and 1 shown, the next item goes
		// to slot 2.
		ItemEmpty = 0;
		for (int i = 0; i < UseItemSprite.Length; i ++) {
			if(UseItemSprite [i].renderer.enabled)
			{
				ItemEmpty ++;
			}
		}
		Manager.SendMessage ("ItemGet", MessageArgment);
	}
}
