/*
 * Shows a bobbing notice on the shop button when the player can afford a skin in the first tier
 * that still has fewer than 16 unlocks.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ShopButton : MonoBehaviour
{

    public Image noticeIcon;

    public UIButton uiButton;

    void Start()
    {
        // Bobs 10 units up and back forever, relative to where it starts.
        noticeIcon.transform.DOLocalMoveY(10, 0.5f).SetRelative().SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
    }

    /// <summary>
    /// Only the first tier with fewer than 16 unlocks counts. E.g. with tier 0 full, tier 1 at 5
    /// skins, 600 coins and a tier-2 price of 500, the icon shows. Coins exactly equal to the price
    /// do not, since the test is strict.
    /// </summary>
    void FixedUpdate()
    {
        if (GameController.Instance.Data.unlockedSkins[0].Count < 16)
        {
            if (GameController.Instance.Coin > GameController.Instance.balanceData.skinPriceTier1)
            {
                noticeIcon.gameObject.SetActive(true);
            }
            else
            {
                noticeIcon.gameObject.SetActive(false);
            }
        }
        else if (GameController.Instance.Data.unlockedSkins[1].Count < 16)
        {
            if (GameController.Instance.Coin > GameController.Instance.balanceData.skinPriceTier2)
            {
                noticeIcon.gameObject.SetActive(true);
            }
            else
            {
                noticeIcon.gameObject.SetActive(false);
            }
        }
        else if (GameController.Instance.Data.unlockedSkins[2].Count < 16)
        {
            if (GameController.Instance.Coin > GameController.Instance.balanceData.skinPriceTier3)
            {
                noticeIcon.gameObject.SetActive(true);
            }
            else
            {
                noticeIcon.gameObject.SetActive(false);
            }
        }
        else
        {
            // Reached only when all three tiers have 16 or more unlocks.
            noticeIcon.gameObject.SetActive(false);
        }
    }
}
