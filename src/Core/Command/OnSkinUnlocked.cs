/*
 * Records a newly unlocked skin. The shop category shows it, the shop is rebuilt, the id is stored
 * under the category's tier, and player data is saved.
 */
using UnityEngine;

public class OnSkinUnlocked : MonoBehaviour
{
	void Awake ()
	{
		Messenger.AddListener<SkinData> ("OnSkinUnlocked", Execute);
	}

	void Execute (SkinData skinData)
	{
		// The tier is read before UnlockSkin and Setup run, so the id is filed under the category
		// that granted it.
		var tier = GameController.Instance.ui.shopUI.shopCategoryHolder.CurrentShopCategory.tier;
		GameController.Instance.ui.shopUI.shopCategoryHolder.CurrentShopCategory.UnlockSkin (skinData);
		GameController.Instance.ui.shopUI.Setup ();
		GameController.Instance.Data.unlockedSkins [(int)tier].Add (skinData.id);
		// A separate counter of unlocked skins, incremented once per message.
		GameController.Instance.Data.unlockedSkin++;
		GameController.Instance.dataManager.SavePlayerData ();
	}
}
