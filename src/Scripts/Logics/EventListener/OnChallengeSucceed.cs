/*
 * Ends a round on challenge success by cancelling delayed calls, setting the state to Died,
 * clearing item mode, showing the success UI and freezing the snakes. Remaining blocks, stone
 * blocks, coins and upgrades are deactivated. Two seconds later the snakes are destroyed and the
 * result screen is requested.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class OnChallengeSucceed : MonoBehaviour {
    void Awake() {
        Messenger.AddListener("OnChallengeSucceed", Execute);
    }

    void Execute() {
        // Remove all tweens
        DelayedCaller.KillEvery();
        // With the state no longer Playing, OnItemCollected skips the effect of any item that is
        // still collected.
        GameController.Instance.currentState = GameState.Died;

        // Clear item mode
        GameController.Instance.bar.ClearItemMode();

        GameController.Instance.ui.Block();
        GameController.Instance.ui.playUI.ShowSuccess();

        // Sound
        GameController.Instance.soundManager.PlaySound("Die");

        // Pause all snakes
        foreach (Snake snake in GameController.Instance.snakes) {
            snake.Status = Snake.SnakeStatus.Freeze;
        }

        // Remove remaining blocks
        foreach (Block block in FindObjectsOfType<Block>()) {
            // Only plain blocks get a destroy effect at their position; stone blocks, coins and
            // upgrades are just hidden.
            block.gameObject.SetActive(false);
            GameController.Instance.effectManager.PlayEffect("Destroy", block.transform.position);
        }

        // Remove remaining stone blocks
        foreach (StoneBlock stoneBlock in FindObjectsOfType<StoneBlock>()) {
            stoneBlock.gameObject.SetActive(false);
        }

        // Remove remaining coins
        foreach (Coin coin in FindObjectsOfType<Coin>()) {
            coin.gameObject.SetActive(false);
        }

        // Remove remaining upgrades
        foreach (Upgrade upgrade in FindObjectsOfType<Upgrade>()) {
            upgrade.gameObject.SetActive(false);
        }

        DelayedCaller.DelayedCall(2, delegate() {
            foreach (Snake snake in GameController.Instance.snakes) {
                Destroy(snake.gameObject);
            }
            // A new empty list replaces the one holding the destroyed snakes, so later loops over
            // snakes skip them.
            GameController.Instance.snakes = new List<Snake>();
            Messenger.Broadcast("DoShowResult");
        }, false, true);
    }
}
