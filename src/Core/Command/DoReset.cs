using UnityEngine;

public class DoReset : MonoBehaviour
{
	void Awake ()
	{
		Messenger.AddListener ("DoReset", Execute);
	}

	void Execute ()
	{
		DelayedCaller.KillEvery ();
		GameController.Instance.Reset ();
		GameController.Instance.ui.Reset ();
		GameController.Instance.ui.HideAll ();
	}
}
