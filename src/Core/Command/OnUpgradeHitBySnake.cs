/*
 * Consumes an upgrade pickup. It hides the upgrade, then raises the snake level once per upgrade
 * level, 0.05 seconds apart. In challenge mode it then checks the goal level.
 */
using DG.Tweening;
using UnityEngine;

public class OnUpgradeHitBySnake : MonoBehaviour
{
	void Awake ()
	{
		Messenger.AddListener<Upgrade, Snake> ("OnUpgradeHitBySnake", Execute);
	}

	void Execute (Upgrade upgrade, Snake snake)
	{
		upgrade.gameObject.SetActive (false);

		GameController.Instance.soundManager.PlaySound ("LevelUp", 1, 1, false);
		// Example: upgrade level 3 schedules increments at 0, 0.05 and 0.10 seconds.
		for (int i = 0; i < upgrade.Level; i++) {
			DelayedCaller.DelayedCall (i * 0.05f, () => {
				GameController.Instance.SnakeLevel++;
			}, false);
		}

		// Scheduled one step after the last increment (0.15 seconds for level 3), so the goal
		// check sees the final level.
		DelayedCaller.DelayedCall (upgrade.Level * 0.05f, () => {
			if (GameController.Instance.currentMode == GameMode.Challenge) {
				if (GameController.Instance.SnakeLevel >= GameController.Instance.challengeDataItem.goalLevel)
					Messenger.Broadcast ("OnChallengeSucceed");
			}
		}, false);
	}
}
