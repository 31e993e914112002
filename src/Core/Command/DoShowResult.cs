using UnityEngine;

public class DoShowResult : MonoBehaviour
{
	void Awake ()
	{
		Messenger.AddListener ("DoShowResult", Execute);
	}

	void Execute ()
	{
		var data = GameController.Instance.Data;
		GameController.Instance.currentState = GameState.Result;
		GameController.Instance.ui.playUI.Hide ();

		if (GameController.Instance.currentMode == GameMode.Normal) {
			bool isNewRecord = GameController.Instance.Score > data.bestScore;
			if (isNewRecord)
				data.bestScore = GameController.Instance.Score;
			GameController.Instance.ui.resultUI.ShowNormalResult (isNewRecord);

			BarData unlockedBar = null;
			foreach (BarItem barItem in GameController.Instance.ui.labUI.barSelector.barItems) {
				if (!data.barUnlocked [barItem.index] && data.bestScore >= barItem.barData.score) {
					data.barUnlocked [barItem.index] = true;
					unlockedBar = barItem.barData;
				}
			}
			if (unlockedBar != null)
				GameController.Instance.ui.barUnlockUI.Show (unlockedBar);
		} else {
			var items = GameController.Instance.challengeData.items;
			bool success = GameController.Instance.SnakeLevel >= GameController.Instance.challengeDataItem.goalLevel;
			if (success && data.challengeCleared < items.Length && items [data.challengeCleared] == GameController.Instance.challengeDataItem)
				data.challengeCleared++;
			GameController.Instance.ui.resultUI.ShowChallengeResult (success);
		}

		data.playCount++;
		if (!data.challengeUnlocked) {
			data.challengeUnlocked = true;
			GameController.Instance.ui.challengeUnlockUI.Show ();
		}

		GameController.Instance.dataManager.SavePlayerData ();
		GameController.Instance.ui.DisBlock ();
	}
}
