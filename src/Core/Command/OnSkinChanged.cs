/*
 * Switches the active skin and moves the shop's selection mark to match it.
 */
using UnityEngine;

public class OnSkinChanged : MonoBehaviour
{
	void Awake ()
	{
		Messenger.AddListener<SkinData> ("OnSkinChanged", Execute);
	}

	void Execute (SkinData skinData)
	{
		// The two GetCurrentSkinItem calls bracket the assignment, so the mark moves from the item
		// returned before the change to the one returned after.
		GameController.Instance.ui.shopUI.GetCurrentSkinItem ().Selected = false;
		GameController.Instance.CurrentSkinData = skinData;
		GameController.Instance.ui.shopUI.GetCurrentSkinItem ().Selected = true;

		// A non-empty special skin list turns on isRandom.
		if (GameController.Instance.Data.SpecialSkinItemList.Count > 0) {
			GameController.Instance.isRandom = true;
		}
	}
}
