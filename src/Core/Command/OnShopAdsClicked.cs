/*
 * Shows a rewarded video from the shop. On success it grants the configured coin reward and saves;
 * on either outcome it unblocks the UI.
 */
using DG.Tweening;
using UnityEngine;

public class OnShopAdsClicked : MonoBehaviour
{
	void Awake ()
	{
		Messenger.AddListener ("OnShopAdsClicked", Execute);
	}

	void Execute ()
	{
		GameController.Instance.ui.Block ();
		// Both callbacks are assigned before the video is requested, so a quick result still finds
		// them set.
		GameController.Instance.adsManager.OnAdsSucceed = () => {
			GameController.Instance.Coin += GameController.Instance.balanceData.shopAdRewardCoin;
			GameController.Instance.dataManager.SavePlayerData ();
			GameController.Instance.ui.DisBlock ();
		};

		GameController.Instance.adsManager.OnAdsFailed = () => {
			GameController.Instance.ui.DisBlock ();
		};

		// The video request waits 0.5 seconds while the UI stays blocked.
		DelayedCaller.DelayedCall (0.5f, () => {
			GameController.Instance.adsManager.ShowRewardedVideo (AdsManager.VideoType.adsVideo);
		}, false);
	}
}
