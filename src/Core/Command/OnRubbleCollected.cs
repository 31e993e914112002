/*
 * Handles a collected rubble item. Feedback and removal of the item always happen, but progress
 * only counts while playing. Each counted pickup adds a twentieth to the snake-part meter; filling
 * it resets the meter and raises the snake level one step.
 */
using UnityEngine;
using DG.Tweening;

public class OnRubbleCollected : MonoBehaviour
{
	void Awake ()
	{
		Messenger.AddListener<RubbleItem> ("OnRubbleCollected", Execute);
	}

	void Execute (RubbleItem item)
	{
		var bar = GameController.Instance.bar;

		GameController.Instance.soundManager.PlaySound ("Item", 1, 1, false);
		GameController.Instance.effectManager.PlayEffect ("Sparkling", GameController.Instance.bar.transform.position);

		GameObject.Destroy (item.gameObject);

		// The sound, the effect and the Destroy above run in every state; only the progress logic
		// below is gated on GameState.Playing.
		if (GameController.Instance.currentState != GameState.Playing)
			return;

		// Clears delayed calls registered for the bar and for this command before any new level-up
		// is scheduled.
		DelayedCaller.KillOf (bar);
		DelayedCaller.KillOf (this);

		// Fill amount and percent move together: 0.05 of fill equals 5 percent, so roughly twenty
		// pickups fill the meter.
		if (GameController.Instance.snakePartPro.snakePartProcess.fillAmount < 1f) {
			GameController.Instance.snakePartPro.snakePartProcess.fillAmount += 0.05f; //Fillamount
			GameController.Instance.snakePartPro.Process += 5; //%
		}

		// Checked separately from the increment, so the pickup that reaches 1 also triggers the
		// reset and the level-up.
		if (GameController.Instance.snakePartPro.snakePartProcess.fillAmount >= 1f) {
			GameController.Instance.snakePartPro.Process = 0;
			GameController.Instance.snakePartPro.snakePartProcess.fillAmount = 0;
			DelayedCaller.DelayedCall(0.05f,
				() => {
					GameController.Instance.SnakeLevel++;
				}, false);
		}



	}
}
