using UnityEngine;

public class DoGoldContinueGame : MonoBehaviour
{
	void Awake ()
	{
		Messenger.AddListener ("DoGoldContinueGame", Execute);
	}

	void Execute ()
	{
		GameController.Instance.Coin -= 50;
		GameController.Instance.dataManager.SavePlayerData ();
		DoContinueGame.GoOn ();
	}
}
