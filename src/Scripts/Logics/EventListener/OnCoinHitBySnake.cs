/*
 * Collects a coin a snake touched: hides it, plays sound and effect, and adds 4 coins if no-ads
 * was bought, otherwise 2.
 */
using UnityEngine;

public class OnCoinHitBySnake : MonoBehaviour {
    void Awake() {
        // The key is spelled "OnCoindHitBySnake", so the broadcast must use that exact string.
        Messenger.AddListener<Coin, Snake>("OnCoindHitBySnake", Execute);
    }

    void Execute(Coin coin, Snake snake) {
        coin.gameObject.SetActive(false);
        GameController.Instance.soundManager.PlaySound("Coin");
        GameController.Instance.effectManager.PlayEffect("Coin", coin.transform.position);
        GameController.Instance.Coin += GameController.Instance.Data.noads ? 4 : 2;
    }
}
