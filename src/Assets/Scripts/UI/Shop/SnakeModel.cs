/*
 * Fills a preview snake from its assigned skin at Start: the head sprite plus body sprites 0 to 3.
 * skinData must be set before Start runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class SnakeModel : MonoBehaviour
{
    public SkinData skinData;

    public Image head;

    public Image body0;

    public Image body1;

    public Image body2;

    public Image body3;

    public void Start()
    {
        head.sprite = skinData.headSprite;
        body0.sprite = skinData.GetBodySpriteByIndex(0);
        body1.sprite = skinData.GetBodySpriteByIndex(1);
        body2.sprite = skinData.GetBodySpriteByIndex(2);
        body3.sprite = skinData.GetBodySpriteByIndex(3);
    }
}
