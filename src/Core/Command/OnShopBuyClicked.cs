/*
 * Buys a random skin at the shop's current tier price. If coins are short, the coin display beeps
 * and a video-reward offer appears when a rewarded video is available. Otherwise the price is
 * deducted, the skin roll popup opens, and the rolled skin is announced as "OnSkinUnlocked".
 */
using DG.Tweening;
using UnityEngine;

public class OnShopBuyClicked : MonoBehaviour
{
	void Awake ()
	{
		Messenger.AddListener ("OnShopBuyClicked", Execute);
	}

	void Execute ()
	{
		if (GameController.Instance.Coin < GameController.Instance.ui.shopUI.CurrentTierPrice) {
			GameController.Instance.ui.coinUI.Beep ();
			if (GameController.Instance.adsManager.GetRewardedVideoAvailable ()) {
				GameController.Instance.ui.VideoRewardUI.Show ();
			}
		} else {
			// Coins are deducted right away, before the roll result is known.
			GameController.Instance.Coin -= GameController.Instance.ui.shopUI.CurrentTierPrice;
			GameController.Instance.ui.Block ();
			GameController.Instance.ui.skinPopupUI.Show ();
			GameController.Instance.ui.skinPopupUI.OnRollFinished = (SkinData skinData) => {
				Messenger.Broadcast<SkinData> ("OnSkinUnlocked", skinData);
			};
			// Input stays blocked for two seconds, giving the roll popup time to play.
			DelayedCaller.DelayedCall (2f, GameController.Instance.ui.DisBlock, false);
		}
	}
}
