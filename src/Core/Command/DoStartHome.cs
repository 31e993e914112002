using UnityEngine;

public class DoStartHome : MonoBehaviour
{
	void Awake ()
	{
		Messenger.AddListener ("DoStartHome", Execute);
	}

	void Execute ()
	{
		GameController.Instance.currentState = GameState.Home;
		GameController.Instance.ui.homeUI.Show ();
		GameController.Instance.ui.coinUI.CurrentCoin = GameController.Instance.Coin;
		GameController.Instance.ui.coinUI.Show ();
		GameController.Instance.ui.fader.FadeIn (0.5f);
		GameController.Instance.ui.DisBlock ();
	}
}
