/*
 * Pickup carrying a level from 1 to 5, chosen at creation and shown in its text. When a
 * Snake-tagged collider enters its trigger it broadcasts ON_UPGRADE_HIT_BY_SNAKE with itself and
 * the snake. It destroys itself once it is below y = -3.7.
 */
using UnityEngine;

public class Upgrade : UnityEngine.MonoBehaviour
{
    public const string ON_UPGRADE_HIT_BY_SNAKE = "OnUpgradeHitBySnake";

    public TMPro.TextMeshPro text;

    private int level;

    void Awake()
    {
        // The cumulative thresholds give 30% for level 1, 25% for 2, 20% for 3, 15% for 4 and 10%
        // for 5.
        float odd = UnityEngine.Random.value;
        if(odd < 0.3f) {
            Level = 1;
        }else if (odd < 0.55f)
        {
            Level = 2;
        }else if (odd < 0.75f)
        {
            Level = 3;
        }else if (odd < 0.9f)
        {
            Level = 4;
        }
        else
        {
            Level = 5;
        }
    }

    private void Update()
    {
        if (transform.position.y < -3.7f)
        {
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Snake")
        {
            var snake = collision.gameObject.GetComponent<global::Snake>();
            Messenger.Broadcast(ON_UPGRADE_HIT_BY_SNAKE, this, snake);

        }
    }

    public int Level
    {
        get
        {
            return level;
        }
        set
        {
            level = value;
            text.text = value.ToString();
        }
    }
}
