/*
 * Kills a snake that entered the dead zone and removes it from the controller's list; "OnDied" is
 * broadcast only when no snake remains.
 */
using UnityEngine;

public class OnDeadzoneHitBySnake : MonoBehaviour {
    void Awake() {
        Messenger.AddListener<Snake>("OnDeadzoneHitBySnake", Execute);
    }

    void Execute(Snake snake) {
        snake.Status = Snake.SnakeStatus.Hold;
        snake.Explode();
        GameController.Instance.soundManager.PlaySound("Die");
        GameController.Instance.gameCamera.Shake();
        Destroy(snake.gameObject);
        GameController.Instance.snakes.Remove(snake);

        if (GameController.Instance.snakes.Count == 0) {
            Messenger.Broadcast("OnDied");
        }
    }
}
