/*
 * A popup that slides in and cycles through random locked skins, slowing down as it goes, then
 * reveals its close and use buttons. Show shrinks both buttons to zero, fades the popup in, drops
 * the holder from y 600 to 100 and starts RollSkin. The coroutine picks each sprite by the shop's
 * current tier, and when it ends it pops the buttons in and hands the final skin to
 * OnRollFinished. The use button broadcasts that skin as the new selection, then hides the popup.
 */
using DG.Tweening;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SkinPopupUI : UIComponent
{
    public const string ON_SKIN_UNLOCKED = "OnSkinUnlocked";

    public GameObject holder;

    public UIButton closeButton;

    public UIButton useButton;

    public Image icon;

    public Action<SkinData> OnRollFinished;

    private SkinData skinData;

    private void Awake()
    {
        closeButton.OnButtonClicked = Hide;
        useButton.OnButtonClicked = () => {
            Messenger.Broadcast (SkinItem.ON_SKIN_CHANGED, skinData);
            Hide ();
        };
    }

    public override void Reset()
    {
    }

    public override void Show()
    {
        gameObject.SetActive(true);
        closeButton.transform.DOScale(0, 0);
        useButton.transform.DOScale(0, 0);
        Fade(1, 0.25f);
        holder.transform.localPosition = new Vector2(0, 600f);
        holder.transform.DOLocalMoveY(100, 0.5f).SetEase(Ease.OutBack);
        StartCoroutine(RollSkin());
    }

    /// <summary>
    /// The delay starts at 0.01 s and grows 10% per pass until it reaches 0.2 s. That gives 32
    /// passes, because 0.01 × 1.1^32 ≈ 0.21, and about 2 s of rolling in total. GetLockedSkinDatas
    /// must return at least one skin, or the random index falls outside the array.
    /// </summary>
    public IEnumerator RollSkin() {
            SkinData[] lockedSkins = GameController.Instance.GetLockedSkinDatas();

            // Cleared so that a skin left over from an earlier roll is not the one reported if
            // this roll stops early.
            skinData = null;

            float delay = 0.01f;

            while (delay < 0.2f) {
                yield return new WaitForSeconds (delay);

                skinData = lockedSkins [UnityEngine.Random.Range (0, lockedSkins.Length)];
                Sprite sprite;
                switch (GameController.Instance.ui.shopUI.shopCategoryHolder.CurrentShopCategory.tier)
                {
                    case SkinTier.Tier1:
                        sprite = skinData.largeSprite;
                        break;
                    case SkinTier.Tier2:
                        sprite = skinData.largeSprite3;
                        break;
                    case SkinTier.Tier3:
                        sprite = skinData.largeSprite5;
                        break;
                    default:
                        sprite = skinData.largeSprite;
                        break;
                }

                icon.sprite = sprite;
                // Resizes the icon to the sprite's own pixel size, because sprites differ between
                // tiers.
                icon.GetComponent<RectTransform> ().sizeDelta = new Vector2 (sprite.rect.width, sprite.rect.height);

                delay *= 1.1f;

                GameController.Instance.soundManager.PlaySound ("Roll");
            }
        GameController.Instance.soundManager.PlaySound("Unlock");
        closeButton.transform.DOScale(1, 0.5f).SetEase(Ease.OutBack);
        useButton.transform.DOScale(1, 0.5f).SetEase(Ease.OutBack);
        if (OnRollFinished != null) {
            OnRollFinished(skinData);
        }
    }

    /// <summary>
    /// Mirrors Show: the holder slides back up to y 600 while the popup fades out.
    /// </summary>
    public override void Hide()
    {
        Fade(0, 0.25f, 0.25f);
        holder.transform.DOLocalMoveY(600, 0.5f).SetEase(Ease.InBack);
    }
}
