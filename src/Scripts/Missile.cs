/*
 * Gives the object a fixed upward velocity when it starts, and destroys it once it rises above y =
 * 10 or touches any collider.
 */
using UnityEngine;

public class Missile : MonoBehaviour
{
    void Start()
    {
        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 18);
    }

    void Update()
    {
        if (transform.position.y > 10)
        {
            Destroy(gameObject);
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        Destroy(gameObject);
    }
}
