/*
 * Starts a normal game from the home screen. It blocks input, waits 0.3 seconds, hides the home
 * UI, then broadcasts "DoReset" followed by "DoStartNormalMode".
 */
using System.Collections;
using UnityEngine;

public class OnHomePlayClicked : CoroutineCommand
{
	void Awake ()
	{
		Messenger.AddListener ("OnHomePlayClicked", StartExecute);
	}

	protected override IEnumerator Execute ()
	{
		DelayedCaller.KillEvery ();
		GameController.Instance.ui.Block ();
		yield return new WaitForSeconds (0.3f);
		GameController.Instance.ui.homeUI.Alpha = 0;

		// The reset message goes out before the mode-start message, so the new run begins from a
		// cleared state.
		Messenger.Broadcast ("DoReset");
		Messenger.Broadcast ("DoStartNormalMode");
	}
}
