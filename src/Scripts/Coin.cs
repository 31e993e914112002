/*
 * Collectible that broadcasts ON_COIN_HIT_BY_SNAKE with itself and the snake when a Snake-tagged
 * collider enters its trigger. It does not remove itself on contact, and it destroys itself once
 * it is below y = -3.7.
 */
using UnityEngine;

public class Coin : MonoBehaviour
{
    public const string ON_COIN_HIT_BY_SNAKE = "OnCoindHitBySnake";

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Snake")
        {
            var snake = collision.gameObject.GetComponent<global::Snake>();
            Messenger.Broadcast(ON_COIN_HIT_BY_SNAKE, this, snake);

        }
    }

    private void Update()
    {
        if (transform.position.y < -3.7f)
        {
            Destroy(gameObject);
        }
    }
}
