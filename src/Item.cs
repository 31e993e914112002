/*
 * On creation, picks one power-up kind from those that would have an effect right now and shows
 * that kind's sprite. The object is given an upward velocity and is destroyed once it is below y =
 * -4.3.
 */
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class Item : UnityEngine.MonoBehaviour
{
    [UnityEngine.Header("Item Sprites")]
    public UnityEngine.Sprite barSprite;
    public UnityEngine.Sprite feverSprite;
    public UnityEngine.Sprite shootSprite;
    public UnityEngine.Sprite snakeSprite;

    public ItemType itemType;
    public SpriteRenderer spriteRenderer;

    public enum ItemType
    {
        Bar,
        Fever,
        Shoot,
        Snake
    }

    void Awake()
    {
        GetComponent<Rigidbody2D>().velocity = new UnityEngine.Vector3(0, 1.5f, 0);

        // Candidates are built as follows: Bar only while the bar is narrower than its base size
        // times barWideRatio, Fever only if the primary snake is not in fever, and Shoot only if
        // the bar is not in shoot mode. Snake is always added, so the list is never empty.
        var items = new List<ItemType>();
        if (GameController.Instance.bar.Size < GameController.Instance.Data.barSize * GameController.Instance.balanceData.barWideRatio)
        {
            items.Add(ItemType.Bar);
        }
        if (!GameController.Instance.PrimarySnake.FeverMode)
        {
            items.Add(ItemType.Fever);
        }
        if (!GameController.Instance.bar.ShootMode)
        {
            items.Add(ItemType.Shoot);
        }
        items.Add(ItemType.Snake);

        // Integer Random.Range excludes its upper bound, so each candidate is equally likely; for
        // example, with Fever and Snake as the only candidates each has a one-in-two chance.
        itemType = items[Random.Range(0, items.Count)];
        if (itemType == ItemType.Bar) spriteRenderer.sprite = barSprite;
        if (itemType == ItemType.Fever) spriteRenderer.sprite = feverSprite;
        if (itemType == ItemType.Shoot) spriteRenderer.sprite = shootSprite;
        if (itemType == ItemType.Snake) spriteRenderer.sprite = snakeSprite;
    }

    void Update()
    {
        if (transform.position.y < -4.3f)
        {
            Destroy(gameObject);
        }
    }

}
