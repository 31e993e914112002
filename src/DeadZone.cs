/*
 * Trigger area with two jobs. When a Snake-tagged object enters while the game is in the Playing
 * state, it broadcasts ON_DEADZONE_HIT_BY_SNAKE with that snake. Any Item that enters is
 * destroyed.
 */
using UnityEngine;

public class DeadZone : UnityEngine.MonoBehaviour
{
    public const string ON_DEADZONE_HIT_BY_SNAKE = "OnDeadzoneHitBySnake";

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Snake")
        {
            var snake = collision.gameObject.GetComponent<global::Snake>();
            // In any other state a snake entering is ignored and no message is sent.
            if (GameController.Instance.currentState == GameState.Playing)
            {
                Messenger.Broadcast(ON_DEADZONE_HIT_BY_SNAKE, snake);
            }
        }
        if (collision.gameObject.tag == "Item")
        {
            var item = collision.GetComponent<global::Item>();
            UnityEngine.Object.Destroy(item.gameObject);
        }
    }
}
