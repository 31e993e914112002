using UnityEngine;

public class DoContinueGame : MonoBehaviour
{
	void Awake ()
	{
		Messenger.AddListener ("DoContinueGame", Execute);
	}

	void Execute ()
	{
		GameController.Instance.adsManager.OnAdsSucceed = () => {
			GoOn ();
		};
		GameController.Instance.adsManager.OnAdsFailed = () => {
			GameController.Instance.ui.continueUI.Hide ();
			Messenger.Broadcast ("DoShowResult");
		};
		GameController.Instance.adsManager.ShowRewardedVideo (AdsManager.VideoType.adsVideo);
	}

	// The round goes on: the snake back on the bar at its level, the blocks that reached the floor cleared
	public static void GoOn ()
	{
		int level = GameController.Instance.SnakeLevel;
		GameController.Instance.continued = true;
		GameController.Instance.ui.continueUI.Hide ();

		foreach (Block block in GameController.Instance.blockHolder.blocks.ToArray ()) {
			if (!block.gameObject.activeSelf) {
				GameController.Instance.blockHolder.blocks.Remove (block);
				Destroy (block.gameObject);
			}
		}

		foreach (Snake snake in GameController.Instance.snakes) {
			Destroy (snake.gameObject);
		}
		GameController.Instance.snakes.Clear ();

		DoStartNormalMode.PutSnake (level);
		DoStartNormalMode.Go ();
		GameController.Instance.ui.DisBlock ();
	}
}
