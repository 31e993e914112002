/*
 * One cell in the shop grid. It starts locked and shows lockedIcon until Unlock binds a skin to
 * it. Unlock picks a head sprite and size by tier, hides the special lock once PlayerPrefs records
 * the skin as bought, and marks the cell selected if it holds the current skin. The selected state
 * lives only in whether the overline is active; the outline shows otherwise. A tap on an unlocked,
 * unselected cell broadcasts ON_SKIN_CHANGED with its skin.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class SkinItem : UIButton
{
    public const string ON_SKIN_CHANGED = "OnSkinChanged";
    public const string ON_SPECIALSKIN_CHANGED = "OnSpecialSkinChanged";

    public GameObject outline;

    public GameObject overline;

    public Button specialLock;

    public Image icon;

    [NonSerialized]
    public SkinData skinData;

    [Header("Sprites")]
    public Sprite lockedIcon;

    public Sprite facebookIcon;

    public Sprite instagramIcon;

    private bool locked;

    private void Awake()
    {
        Icon = lockedIcon;
        locked = true;
        Selected = false;
        OnButtonClicked = OnButtonPressed;
        specialLock.onClick.AddListener(specialLockClick);
    }

    /// <summary>
    /// Show runs before SetSkinData, so the popup is active by the time its texts and icon are
    /// filled.
    /// </summary>
    private void specialLockClick()
    {
        GameController.Instance.ui.specialSkinUI.Show();
        GameController.Instance.ui.specialSkinUI.SetSkinData(skinData);
    }

    /// <summary>
    /// Tier1 scales the head rect by 1.5, so 100×80 becomes 150×120. Tier2 shows headSprite3 but
    /// sizes it from headSprite's rect, 1.2 times as wide and 2.2 times as tall. Tier3 and Tier4
    /// use headSprite5 at its native size.
    /// </summary>
    public void Unlock(SkinData skinData, SkinTier tier)
    {
        Selected = false;
        this.skinData = skinData;
        switch (tier)
        {
            case SkinTier.Tier1:
                icon.sprite = skinData.headSprite;
                icon.GetComponent<RectTransform>().sizeDelta = new Vector2(skinData.headSprite.rect.width * 1.5f, skinData.headSprite.rect.height * 1.5f);
                break;
            case SkinTier.Tier2:
                icon.sprite = skinData.headSprite3;
                icon.GetComponent<RectTransform>().sizeDelta = new Vector2(skinData.headSprite.rect.width * 1.2f, skinData.headSprite.rect.height * 2.2f);
                break;
            case SkinTier.Tier3:
                icon.sprite = skinData.headSprite5;
                icon.SetNativeSize();
                break;
            case SkinTier.Tier4:
                icon.sprite = skinData.headSprite5;
                icon.SetNativeSize();
                break;
            default:
                icon.sprite = skinData.headSprite;
                icon.GetComponent<RectTransform>().sizeDelta = new Vector2(skinData.headSprite.rect.width * 1.5f, skinData.headSprite.rect.height * 1.5f);
                break;
        }
        locked = false;
        // The key and value are both the skin id, as BuySkinItem writes them. Only a stored value
        // equal to the id counts as bought.
        if (PlayerPrefs.GetString(skinData.id) == skinData.id)
        {
            specialLock.gameObject.SetActive(false);
        }
        Selected = GameController.Instance.CurrentSkinData.id == skinData.id;
    }

    /// <summary>
    /// Returns early when locked or already selected. Otherwise it squashes the cell to 0.8 and
    /// springs it back over 0.2 s before broadcasting.
    /// </summary>
    public void OnButtonPressed()
    {
        if (locked == true)
        {
            return;
        }
        if (Selected == true)
        {
            return;
        }

        transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        transform.DOScale(1, 0.2f).SetEase(Ease.OutSine);
        GameController.Instance.soundManager.PlaySound("Click");
        Messenger.Broadcast(ON_SKIN_CHANGED, skinData);
    }

    public Sprite Icon
    {
        set
        {
            icon.sprite = value;
            icon.GetComponent<RectTransform>().sizeDelta = new Vector2(value.rect.width * 1.5f, value.rect.height * 1.5f);
        }
    }

    public bool Selected
    {
        get
        {
            return overline.activeSelf;
        }
        set
        {
            if (value == true)
            {
                overline.SetActive(true);
                outline.SetActive(false);
            }
            else
            {
                overline.SetActive(false);
                outline.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Read-only. Only Unlock clears it, and nothing here locks a cell again.
    /// </summary>
    public bool Locked
    {
        get
        {
            return locked;
        }
    }
}
