/*
 * The skin shop screen. It slides in from x 1080, runs Setup to match its price and buttons to the
 * current category's tier, and slides back out when hidden. Swiping to another category plays a
 * sound and runs Setup again. Buttons either broadcast buy or ad requests through Messenger for
 * other code to handle, or act directly on GameController state. Skin items are looked up through
 * shopCategoryHolder by skin id.
 */
using DG.Tweening;
using UnityEngine;

public class ShopUI : UIComponent
{
    public const string ON_SHOP_BUY_CLICKED = "OnShopBuyClicked";

    public const string ON_SHOP_ADS_CLICKED = "OnShopAdsClicked";

    public UIButton backButton;

    public SpecialButton specialButton;

    public ShopCategoryHolder shopCategoryHolder;

    public AdsButton adsButton;

    public BuyButton buyButton;

    public RandomButton randomButton;

    private void Start()
    {
        // Blocks UI input for 0.4 s while the panel animates out, so taps during the slide are
        // ignored.
        backButton.OnButtonClicked = () => {
            GameController.Instance.ui.Block();
            Hide();
            DelayedCaller.DelayedCall(0.4f, () => {
                GameController.Instance.ui.DisBlock();
            });
        };
        buyButton.OnButtonClicked = () => {
            Messenger.Broadcast(ON_SHOP_BUY_CLICKED);
            // The event name is "lottery" followed by the tier's enum name, for example
            // "lotteryTier2".
            TalkingDataEvent.UpLoadTDEvent("lottery" + shopCategoryHolder.CurrentShopCategory.tier, "Event");
        };
        // Deselects the current item, then picks a random owned special skin. SpecialSkinItemList
        // must not be empty, or the random index is out of range.
        randomButton.OnRandomClicked = () => {
            GameController.Instance.isRandom = false;
            GameController.Instance.ui.shopUI.GetCurrentSkinItem().Selected = false;
            GameController.Instance.CurrentSkinData = GameController.Instance.Data.SpecialSkinItemList[Random.Range(0, GameController.Instance.Data.SpecialSkinItemList.Count)];
        };
        adsButton.OnButtonClicked = () => {
            // Disabled at once so the ad cannot be requested twice. Only the delayed availability
            // check below turns it back on.
            adsButton.Enabled = false;
            UnityHelper.AdVdioSwitch = false;
            Messenger.Broadcast(ON_SHOP_ADS_CLICKED);
        };
        // The callback does nothing while the shop is hidden. Otherwise it enables the ads button
        // only when a rewarded video is available.
        DelayedCaller.DelayedCall(3f, () => {
            if (Visible == false) {
                return;
            }
            adsButton.Enabled = GameController.Instance.adsManager.GetRewardedVideoAvailable();
        }, true, true);
        shopCategoryHolder.OnChanged = () => {
            GameController.Instance.soundManager.PlaySound("Swipe", 1, 1, false);
            Setup();
        };
        specialButton.OnButtonClicked = () => {
            TalkingDataEvent.UpLoadTDEvent("SPECIAL", "Event");
            // Jumps the swiper straight to page 3, the special category.
            shopCategoryHolder.swipeController.MoveToPage(3);
        };
    }
    /// <summary>
    /// UnlockFacebook and UnlockInstagram both unlock the skin into category 0.
    /// </summary>
    public void UnlockFacebook(SkinData skinData)
    {
        shopCategoryHolder.GetShopCategory(0).UnlockSkin(skinData);
    }

    public void UnlockInstagram(SkinData skinData)
    {
        shopCategoryHolder.GetShopCategory(0).UnlockSkin(skinData);
    }

    /// <summary>
    /// Index 0 reveals items 0, 1, 4 and 5 of category 3, index 1 reveals items 2, 3, 6 and 7, and
    /// index 2 reveals items 8 to 15. In each case the matching pack button is hidden. Any other
    /// index changes nothing.
    /// </summary>
    public void UnlockSnakePack(int index)
    {
        if (index == 0)
        {
            shopCategoryHolder.special.snakePackButton0.gameObject.SetActive(false);
            shopCategoryHolder.GetShopCategory(3).skinItems[0].gameObject.SetActive(true);
            shopCategoryHolder.GetShopCategory(3).skinItems[1].gameObject.SetActive(true);
            shopCategoryHolder.GetShopCategory(3).skinItems[4].gameObject.SetActive(true);
            shopCategoryHolder.GetShopCategory(3).skinItems[5].gameObject.SetActive(true);
        }
        if (index == 1)
        {
            shopCategoryHolder.special.snakePackButton1.gameObject.SetActive(false);
            shopCategoryHolder.GetShopCategory(3).skinItems[2].gameObject.SetActive(true);
            shopCategoryHolder.GetShopCategory(3).skinItems[3].gameObject.SetActive(true);
            shopCategoryHolder.GetShopCategory(3).skinItems[6].gameObject.SetActive(true);
            shopCategoryHolder.GetShopCategory(3).skinItems[7].gameObject.SetActive(true);
        }
        if (index == 2)
        {
            shopCategoryHolder.special.snakePackButton2.gameObject.SetActive(false);
            shopCategoryHolder.GetShopCategory(3).skinItems[8].gameObject.SetActive(true);
            shopCategoryHolder.GetShopCategory(3).skinItems[9].gameObject.SetActive(true);
            shopCategoryHolder.GetShopCategory(3).skinItems[10].gameObject.SetActive(true);
            shopCategoryHolder.GetShopCategory(3).skinItems[11].gameObject.SetActive(true);
            shopCategoryHolder.GetShopCategory(3).skinItems[12].gameObject.SetActive(true);
            shopCategoryHolder.GetShopCategory(3).skinItems[13].gameObject.SetActive(true);
            shopCategoryHolder.GetShopCategory(3).skinItems[14].gameObject.SetActive(true);
            shopCategoryHolder.GetShopCategory(3).skinItems[15].gameObject.SetActive(true);
        }

    }

    public SkinItem GetCurrentSkinItem()
    {
        return shopCategoryHolder.GetSkinItemById(GameController.Instance.CurrentSkinData.id);
    }

    public SkinItem GetSkinItemById(string id)
    {
        return shopCategoryHolder.GetSkinItemById(id);
    }

    public override void Reset()
    {
        Setup();
    }

    /// <summary>
    /// The buy button stays enabled only while the current category still has locked skins. Tiers 1
    /// to 3 show the buy, ads and special buttons and hide the random button. Tier4 hides buy and
    /// special and shows random. Any other tier leaves the buttons as they are.
    /// </summary>
    public void Setup()
    {
        buyButton.Price = CurrentTierPrice;
        buyButton.Enabled = shopCategoryHolder.CurrentShopCategory.AllUnlocked == false;
        adsButton.Reward = GameController.Instance.balanceData.shopAdRewardCoin;

        switch (shopCategoryHolder.CurrentShopCategory.tier)
        {
            case SkinTier.Tier1:
                randomButton.gameObject.SetActive(false);
                buyButton.gameObject.SetActive(true);
                adsButton.gameObject.SetActive(true);
                specialButton.gameObject.SetActive(true);
                break;
            case SkinTier.Tier2:
                randomButton.gameObject.SetActive(false);
                adsButton.gameObject.SetActive(false);
                adsButton.gameObject.SetActive(true);
                buyButton.gameObject.SetActive(true);
                specialButton.gameObject.SetActive(true);
                break;
            case SkinTier.Tier3:
                adsButton.gameObject.SetActive(false);
                adsButton.gameObject.SetActive(true);
                buyButton.gameObject.SetActive(true);
                specialButton.gameObject.SetActive(true);
                randomButton.gameObject.SetActive(false);
                break;
            case SkinTier.Tier4:
                buyButton.gameObject.SetActive(false);
                adsButton.gameObject.SetActive(true);
                specialButton.gameObject.SetActive(false);
                randomButton.gameObject.SetActive(true);
                break;
        }
    }

    public SkinTier CurrentTier
    {
        get
        {
            return shopCategoryHolder.CurrentShopCategory.tier;
        }
    }

    /// <summary>
    /// Tier4, and any tier not listed, falls back to the Tier1 price.
    /// </summary>
    public int CurrentTierPrice
    {
        get
        {
            if (CurrentTier == SkinTier.Tier1)
            {
                return GameController.Instance.balanceData.skinPriceTier1;
            }
            else if (CurrentTier == SkinTier.Tier2)
            {
                return GameController.Instance.balanceData.skinPriceTier2;
            }
            else if (CurrentTier == SkinTier.Tier3)
            {
                return GameController.Instance.balanceData.skinPriceTier3;
            }
            else
            {
                return GameController.Instance.balanceData.skinPriceTier1;
            }
        }
    }

    /// <summary>
    /// Hides the home screen and the result sparkles, and runs Setup before the slide-in so the
    /// buttons are already right when the panel appears.
    /// </summary>
    public override void Show()
    {
        GameController.Instance.ui.homeUI.Alpha = 0;
        GameController.Instance.ui.resultUI.sparkling.SetActive(false);
        GameController.Instance.ui.resultUI.sparkling2.SetActive(false);
        Setup();
        Alpha = 0;
        X = 1080f;
        transform.DOLocalMoveX(0, 0.5f).SetEase(Ease.OutBack);
        Fade(1, 0.1f);
        shopCategoryHolder.Active = true;
    }

    /// <summary>
    /// The sparkles come back only if the result screen is fully shown (Alpha exactly 1).
    /// </summary>
    public override void Hide()
    {
        Fade(0, 0.1f, 0.4f);
        transform.DOLocalMoveX(1080f, 0.5f).SetEase(Ease.InBack);
        shopCategoryHolder.Active = false;
        GameController.Instance.ui.homeUI.Show();
        if (GameController.Instance.ui.resultUI.Alpha == 1)
        {
            GameController.Instance.ui.resultUI.sparkling.SetActive(true);
            GameController.Instance.ui.resultUI.sparkling2.SetActive(true);
        }
    }

    /// <summary>
    /// Checks only categories 0 to 2, so the special category 3 never affects this result.
    /// </summary>
    public bool AllUnlocked
    {
        get
        {
            return shopCategoryHolder.GetShopCategory(0).AllUnlocked && shopCategoryHolder.GetShopCategory(1).AllUnlocked && shopCategoryHolder.GetShopCategory(2).AllUnlocked;
        }
    }
}
