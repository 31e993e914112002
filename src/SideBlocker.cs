/*
 * Side wall that, whenever the snake hits it, tilts the snake's direction 0.1 further in its
 * current vertical sense. This keeps a bounce off the side from staying purely horizontal.
 */
using UnityEngine;

public class SideBlocker : UnityEngine.MonoBehaviour
{
    private void OnCollisionEnter2D(UnityEngine.Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Snake"))
        {
            var snake = collision.gameObject.GetComponent<global::Snake>();
            if (snake.Velocity.y > 0)
            {
                // The getter is a unit vector and the setter rescales to speed. For example, (0.6,
                // 0.8) becomes (0.6, 0.9) and is then normalized. A y of exactly zero takes the
                // downward branch.
                snake.Velocity += new UnityEngine.Vector2(0, 0.1f);
            }
            else
            {
                snake.Velocity += new UnityEngine.Vector2(0, -0.1f);
            }
        }
    }
}
