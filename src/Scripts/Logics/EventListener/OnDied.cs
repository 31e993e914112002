/*
 * Handles death by cancelling delayed calls, setting the state to Died, clearing item mode, hiding
 * the quick item and coin shop UI and blocking input. Half a second later it either offers a
 * continue or shows the result.
 */
using DG.Tweening;
using UnityEngine;

public class OnDied : MonoBehaviour {
    void Awake() {
        Messenger.AddListener("OnDied", Execute);
    }

    void Execute() {
        // Remove all tweens
        DelayedCaller.KillEvery();
        GameController.Instance.currentState = GameState.Died;

        // Clear item mode
        GameController.Instance.bar.ClearItemMode();

        // Hide indicator
        GameController.Instance.ui.quickItemUI.Hide();

        // Hide coin shop
        GameController.Instance.ui.coinShopUI.Hide();

        // Block all interactions
        GameController.Instance.ui.Block();

        DelayedCaller.DelayedCall(0.5f, delegate() {
            // A continue is offered only if none was used yet, and then only when a rewarded video
            // is ready or, without one, the player has at least 50 coins; otherwise the result is
            // shown.
            if (!GameController.Instance.continued && GameController.Instance.adsManager.GetRewardedVideoAvailable())
                // Show continue
                Messenger.Broadcast("DoShowContinue");
            else if (!GameController.Instance.continued && !GameController.Instance.adsManager.GetRewardedVideoAvailable() && GameController.Instance.Coin >= 50)
                Messenger.Broadcast("DoShowContinue");
            else
                // Show result
                Messenger.Broadcast("DoShowResult");
        });
    }
}
