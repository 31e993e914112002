/*
 * Describes one skin asset: its id, purchase type, head and body sprites with size variants, tint
 * colour and upgrade values. GetBodySpriteByIndex maps any non-negative index onto bodySprites in
 * one of two ways, chosen by bodyWrapMode.
 */
using UnityEngine;

[CreateAssetMenu (fileName = "SkinData", menuName = "Data/SkinData")]
public class SkinData : ScriptableObject
{
    public enum BodyWrapMode
    {
        Repeat,
        Clamp,
    }

    public SkinPurchaseType skinPurchaseType;
    public BodyWrapMode bodyWrapMode;

    public string id = string.Empty;
    public Sprite headSprite;
    public Sprite[] bodySprites;

    public Sprite largeSprite;

    public Color skinColor = Color.white;

    public Sprite largeSprite3;
    public Sprite largeSprite5;

    public Sprite headSprite3;
    public Sprite headSprite5;

    public int shootPowerUpgrade = 0;
    public int itemDurationUpgrade = 0;

    public Sprite GetBodySpriteByIndex (int index)
    {
        if (this.bodyWrapMode == BodyWrapMode.Repeat)
        {
            // The index wraps around the array: with 3 sprites, index 5 gives 5 % 3 = 2, so
            // bodySprites[2].
            int i = index % this.bodySprites.Length;

            return this.bodySprites[i];
        }
        else
        {
            Sprite sprite;
            if (index < this.bodySprites.Length)
            {
                sprite = this.bodySprites[index];
            }
            else
            {
                // Clamp mode reuses the last sprite. With 3 sprites, index 5 gives bodySprites[2],
                // and so does every larger index.
                sprite = this.bodySprites[this.bodySprites.Length - 1];
            }

            return sprite;
        }
    }
}
