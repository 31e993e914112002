/*
 * Closes the continue screen and, half a second later, broadcasts "DoShowResult". The UI stays
 * blocked during that gap.
 */
using DG.Tweening;
using UnityEngine;

public class OnContinueCloseClicked : MonoBehaviour
{
	void Awake ()
	{
		Messenger.AddListener ("OnContinueCloseClicked", Execute);
	}

	void Execute ()
	{
		// Cancels all pending delayed calls first, so nothing already scheduled fires after the
		// continue screen is dismissed.
		DelayedCaller.KillEvery ();
		GameController.Instance.ui.Block ();
		GameController.Instance.ui.continueUI.Hide ();
		DelayedCaller.DelayedCall (0.5f, () => {
			Messenger.Broadcast ("DoShowResult");
		}, false);
	}
}
