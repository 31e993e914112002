/*
 * On creation, gives a rubble object an upward velocity and one of four colour kinds, each chosen
 * with equal chance. It shows the sprite matching that kind and destroys the object once it is
 * below y = -4.3.
 */
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class RubbleItem : UnityEngine.MonoBehaviour
{
    public UnityEngine.Sprite yellowSprite;
    public UnityEngine.Sprite buleSprite;
    public UnityEngine.Sprite redSprite;
    public UnityEngine.Sprite pinkSprite;

    public RubbleType itemType;
    public SpriteRenderer spriteRenderer;

    public enum RubbleType
    {
        yellow,
        bule,
        red,
        pink
    }

    void Awake()
    {
        GetComponent<Rigidbody2D>().velocity = new UnityEngine.Vector3(0, 1.5f, 0);

        var rubbles = new List<RubbleType>();
        rubbles.Add(RubbleType.yellow);
        rubbles.Add(RubbleType.bule);
        rubbles.Add(RubbleType.red);
        rubbles.Add(RubbleType.pink);

        // Integer Random.Range(0, 4) returns 0 to 3, so each kind has a one-in-four chance; the
        // list always holds all four kinds.
        itemType = rubbles[Random.Range(0, rubbles.Count)];
        if (itemType == RubbleType.yellow) spriteRenderer.sprite = yellowSprite;
        if (itemType == RubbleType.bule) spriteRenderer.sprite = buleSprite;
        if (itemType == RubbleType.red) spriteRenderer.sprite = redSprite;
        if (itemType == RubbleType.pink) spriteRenderer.sprite = pinkSprite;
    }

    void Update()
    {
        if (transform.position.y < -4.3f)
        {
            Destroy(gameObject);
        }
    }

}
