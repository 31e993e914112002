/*
 * Opens Instagram and grants a one-time skin roll. The flow matches the Facebook command, but uses
 * instaRewarded and UnlockInstagram.
 */
using DG.Tweening;
using UnityEngine;

public class OnSkinInstagramClicked : MonoBehaviour
{
	void Awake ()
	{
	}

	/// <summary>
	/// Called directly, since Awake registers no listener.
	/// </summary>
	public void Execute ()
	{
		GameController.Instance.ui.Block ();
		GameController.Instance.socialManager.OpenInstaGram ();

		DelayedCaller.DelayedCall (1.5f, () => {
			// After the 1.5-second wait, an already-rewarded player just gets the UI released.
			if (GameController.Instance.Data.instaRewarded) {
				GameController.Instance.ui.DisBlock ();
				return;
			}
			GameController.Instance.ui.skinPopupUI.Show ();
			GameController.Instance.ui.skinPopupUI.OnRollFinished = (SkinData skinData) => {
				GameController.Instance.ui.shopUI.UnlockInstagram (skinData);
				// The skin id goes into tier list 0, and instaRewarded is persisted so the roll is
				// offered only once.
				GameController.Instance.Data.unlockedSkins [0].Add (skinData.id);
				GameController.Instance.Data.instaRewarded = true;
				GameController.Instance.dataManager.SavePlayerData ();
			};
			DelayedCaller.DelayedCall (2f, GameController.Instance.ui.DisBlock, false);
		}, false);
	}
}
