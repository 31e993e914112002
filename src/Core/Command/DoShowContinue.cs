using UnityEngine;

public class DoShowContinue : MonoBehaviour
{
	void Awake ()
	{
		Messenger.AddListener ("DoShowContinue", Execute);
	}

	void Execute ()
	{
		GameController.Instance.currentState = GameState.Continue;
		GameController.Instance.ui.continueUI.Show ();
		GameController.Instance.ui.DisBlock ();
	}
}
