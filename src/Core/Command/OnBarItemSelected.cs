/*
 * Reacts to the "OnBarItemSelected" message by moving the selection highlight from the previously
 * stored bar index to the chosen one. It then applies the chosen bar's sprite to the in-game bar
 * and to both upgrade buttons' previews.
 */
using UnityEngine;

public class OnBarItemSelected : MonoBehaviour
{
	void Awake ()
	{
		Messenger.AddListener<BarItem> ("OnBarItemSelected", Execute);
	}

	void Execute (BarItem barItem)
	{
		// Deselect uses the old index, so it must run before currentBarIndex is overwritten;
		// otherwise the old item would keep its highlight.
		GameController.Instance.ui.labUI.barSelector.barItems [GameController.Instance.Data.currentBarIndex].Deselect ();
		GameController.Instance.Data.currentBarIndex = barItem.index;
		GameController.Instance.ui.labUI.barSelector.barItems [barItem.index].Select ();

		GameController.Instance.bar.BarSprite = barItem.barData.sprite;
		GameController.Instance.ui.labUI.sizeUpgradeButton.bar.sprite = barItem.barData.sprite;
		GameController.Instance.ui.labUI.missileUpgradeButton.bar.sprite = barItem.barData.sprite;
	}
}
