/*
 * When a block reaches the floor, every snake explodes, the tween on the block holder's Y is
 * killed, the death sound and camera shake play, and "OnDied" is broadcast.
 */
using UnityEngine;

public class OnBlockHitFloor : MonoBehaviour {
    void Awake() {
        Messenger.AddListener("OnBlockHitFloor", Execute);
    }

    void Execute() {
        foreach (Snake snake in GameController.Instance.snakes) {
            snake.Explode();
        }
        DG.Tweening.DOTween.Kill(GameController.Instance.blockHolder.Y);
        GameController.Instance.soundManager.PlaySound("Die");
        GameController.Instance.gameCamera.Shake();
        Messenger.Broadcast("OnDied");
    }
}
