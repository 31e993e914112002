/*
 * A popup for buying one special skin with coins. SetSkinData stores the skin, writes its price
 * and description from its id, and shows its large sprite. The confirm button runs BuySkinItem and
 * then hides the popup, whether or not the purchase went through. The price is kept only in the
 * price text and is parsed back from there when buying.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SpecialSkinUI : UIComponent
{
    public const string ON_SPECIALSKIN_UNLOCKED = "";

    public GameObject holder;

    public UIButton closeButton;

    public UIButton makeSureBtn;

    public Image icon;

    private SkinData skinData;

    public TextMeshProUGUI price;
    // 必会的技能
    public TextMeshProUGUI descTxt;

    private void Awake()
    {
        closeButton.OnButtonClicked = Hide;
        makeSureBtn.OnButtonClicked = () => {
            BuySkinItem();
            Hide();
        };
    }

    public override void Reset()
    {
    }

    /// <summary>
    /// Ids Pack0, Pack1, Pack4 and Pack5 cost 375 and Pack2, Pack3, Pack6 and Pack7 cost 425. Any
    /// other id, for example "Pack9", falls to the default of 500.
    /// </summary>
    public void SkinPrice(string id)
    {
        switch (id)
        {
            // 涉及强化攻击力（光）的皮肤
            case "Pack0" :
            case "Pack1" :
            case "Pack4" :
            case "Pack5" :
                price.text = "375";
                descTxt.text = "+1攻击力 雷霆战机";
                break;
            // 涉及氧气时间（秒）的皮肤
            case "Pack2" :
            case "Pack3" :
            case "Pack6" :
            case "Pack7" :
                price.text = "425";
                descTxt.text = "+2秒 持续时间";
                break;
            // 涉及全部技能的皮肤
            default:
                price.text = "500";
                descTxt.text = "+2攻击力 雷霆战机 +5秒 持续时间";
                break;
        }
    }


    /// <summary>
    /// If coins are short, it opens the video reward popup when a rewarded video is available and
    /// otherwise makes the coin display beep. If coins are enough, it deducts the price, selects
    /// the skin and hides the lock on the current shop item. It also stores the id under itself in
    /// PlayerPrefs, which SkinItem.Unlock later checks, and adds the skin to SpecialSkinItemList.
    /// </summary>
    public void BuySkinItem()
    {
        if (GameController.Instance.Coin < int.Parse(price.text))
        {
            if (GameController.Instance.adsManager.GetRewardedVideoAvailable())
            {
                GameController.Instance.ui.VideoRewardUI.Show();
            }
            else
            {
                GameController.Instance.ui.coinUI.Beep();
            }
        }
        else
        {
            GameController.Instance.Coin -= int.Parse(price.text);
            Messenger.Broadcast(SkinItem.ON_SKIN_CHANGED, skinData);
            SkinItem skinItem = GameController.Instance.ui.shopUI.GetCurrentSkinItem();
            skinItem.specialLock.gameObject.SetActive(false);
            PlayerPrefs.SetString(skinData.id, skinData.id);
            GameController.Instance.Data.SpecialSkinItemList.Add(skinData);
        }   
    }

    public override void Show()
    {
        gameObject.SetActive(true);
        Fade(1, 0.25f);
        holder.transform.localPosition = new Vector2(0, 600f);
        holder.transform.DOLocalMoveY(100, 0.5f).SetEase(Ease.OutBack);
    }

    /// <summary>
    /// Stores the skin before SkinPrice runs, because BuySkinItem later relies on this stored skin.
    /// Unlike SkinPopupUI, it always shows largeSprite whatever the tier.
    /// </summary>
    public void SetSkinData(SkinData skinData)
    {
        this.skinData = skinData;
        Sprite sprite = skinData.largeSprite;
        SkinPrice(skinData.id);
        icon.sprite = sprite;
        icon.GetComponent<RectTransform>().sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
    }


    public override void Hide()
    {
        Fade(0, 0.25f, 0.25f);
        holder.transform.DOLocalMoveY(600, 0.5f).SetEase(Ease.InBack);
    }
}
