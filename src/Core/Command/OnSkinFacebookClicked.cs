/*
 * Opens Facebook and grants a one-time skin roll.
 */
using DG.Tweening;
using UnityEngine;

public class OnSkinFacebookClicked : MonoBehaviour
{
	void Awake ()
	{
	}

	/// <summary>
	/// No message listener is registered, so this must be called directly.
	/// </summary>
	public void Execute ()
	{
		GameController.Instance.ui.Block ();
		GameController.Instance.socialManager.OpenFaceBook ();
		//Wait User Input UI (Facebook)
		DelayedCaller.DelayedCall (1.5f, () => {
			// The flag is checked 1.5 seconds after opening the app; once rewarded, further calls
			// only release the block.
			if (GameController.Instance.Data.facebookRewarded) {
				GameController.Instance.ui.DisBlock ();
				return;
			}
			GameController.Instance.ui.skinPopupUI.Show ();
			GameController.Instance.ui.skinPopupUI.OnRollFinished = (SkinData skinData) => {
				GameController.Instance.ui.shopUI.UnlockFacebook (skinData);
				// Facebook rewards are recorded in tier list 0, and the flag is saved along with
				// them so the reward is not granted twice.
				GameController.Instance.Data.unlockedSkins [0].Add (skinData.id);
				GameController.Instance.Data.facebookRewarded = true;
				GameController.Instance.dataManager.SavePlayerData ();
			};
			DelayedCaller.DelayedCall (2f, GameController.Instance.ui.DisBlock, false);
		}, false);
	}
}
