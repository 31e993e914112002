/*
 * Creates one swipeable page per skin tier and opens on the page of the current skin tier. Each
 * frame it compares its page index with the swipe controller's, so a swipe updates the tier
 * indicator and fires OnChanged once. It also looks up skin slots by id across all pages.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ShopCategoryHolder : MonoBehaviour
{
    public TierIndicator tierIndicator;
    public GameObject ShopCategoryPrefab;
    public UISwipeController swipeController;

    public Special special;

    private List<ShopCategory> shopCategories;

    public Action OnChanged;

    void Start()
    {

        shopCategories = new List<ShopCategory>();
        //单色界面
        SkinTier[] tiers = { SkinTier.Tier1, SkinTier.Tier2, SkinTier.Tier3, SkinTier.Tier4 };
        for (int idx = 0; idx < 4; ++idx)
        {
            ShopCategory cat = Instantiate(ShopCategoryPrefab).GetComponent<ShopCategory>();
            cat.transform.SetParent(transform, false);
            // Pages sit 960 apart, at x = 0, 960, 1920 and 2880; the Special object is placed at
            // 2880 as well.
            cat.transform.localPosition = new Vector3(idx * 960, 0, 0);
            cat.Setup(tiers[idx]);
            shopCategories.Add(cat);
        }

        special.transform.localPosition = new Vector3(2880f, 0, 0);

        // If the current tier matches none of these, index keeps its default of 0 and the first
        // page opens.
        if (GameController.Instance.CurrentSkinTier == SkinTier.Tier1)
            index = 0;
        if (GameController.Instance.CurrentSkinTier == SkinTier.Tier2)
            index = 1;
        if (GameController.Instance.CurrentSkinTier == SkinTier.Tier3)
            index = 2;
        if (GameController.Instance.CurrentSkinTier == SkinTier.Tier4)
            index = 3;

        swipeController.SetCurrentPage(index);
        tierIndicator.ShowTier(CurrentShopCategory.tier);
    }

    /// <summary>
    /// The last page index seen. CurrentShopCategory reads it, so Start must have built
    /// shopCategories before that property is used.
    /// </summary>
    int index;

    void Update()
    {
        if (index != swipeController.CurrentPage)
        {
            index = swipeController.CurrentPage;
            tierIndicator.ShowTier(CurrentShopCategory.tier);
            if (OnChanged != null) OnChanged();
        }
    }

    public SkinItem GetSkinItemById(string id)
    {
        foreach (ShopCategory cat in shopCategories)
        {
            foreach (SkinItem item in cat.skinItems)
            {
                // Slots without a skin are skipped. The first slot with a matching id is returned,
                // and null means no slot has that id.
                if (item.skinData == null) continue;
                if (item.skinData.id == id)
                    return item;
            }
        }
        return null;
    }

    public ShopCategory GetShopCategory(int index)
    {
        return shopCategories[index];
    }

    public ShopCategory CurrentShopCategory
    {
        get { return shopCategories[index]; }
    }



    public bool Active
    {
        set
        {
            swipeController.Active = value;
        }
    }
}
