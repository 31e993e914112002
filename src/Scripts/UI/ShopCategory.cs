/*
 * Builds one shop page of 16 skin slots for a tier, laid out as a 4 by 4 grid. Slots are filled in
 * order with that tier's skins, and the rest are left for UnlockSkin to fill later. It also
 * reports whether any slot is still locked.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShopCategory : MonoBehaviour
{
    public SkinTier tier;
    public GameObject skinItemPrefab;
    public Transform holder;
    public List<SkinItem> skinItems;

    public void Setup(SkinTier tier)
    {
        this.tier = tier;
        skinItems = new List<SkinItem>();

        //商店建置的地方
        float x = 115f;
        float y = -110f;

        SkinData[] skins = GameController.Instance.GetSkinDatasByTier(tier);
        // x runs 115, 341, 567, 793. The next step reaches 1019, which is past 1000, so the row
        // wraps and y drops by 226, giving rows at -110, -336, -562 and -788.
        for (int idx = 0; idx < 16; ++idx)
        {
            GameObject obj = Instantiate(skinItemPrefab);
            SkinItem skinItem = obj.GetComponent<SkinItem>();
            if (idx < skins.Length)
            {
                // Tier4 slots that receive a skin here also get the special lock overlay.
                if (tier == SkinTier.Tier4)
                    skinItem.specialLock.gameObject.SetActive(true);
                skinItem.Unlock(skins[idx], tier);
            }
            obj.transform.SetParent(holder, false);
            obj.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
            x += 226f;

            if (x > 1000f)
            {
                y -= 226f;
                x = 115f;
            }
            skinItems.Add(skinItem);
        }

    }

    public bool AllUnlocked
    {
        get
        {
            // True when no slot is Locked, including when skinItems is empty.
            bool allUnlocked = true;
            foreach (SkinItem item in skinItems)
            {
                if (item.Locked)
                    allUnlocked = false;
            }
            return allUnlocked;
        }
    }

    public void UnlockSkin(SkinData skinData)
    {
        // Fills only the first locked slot and clears its special lock; if no slot is locked, the
        // skin is not placed.
        foreach (SkinItem item in skinItems)
        {
            if (item.Locked)
            {
                item.specialLock.gameObject.SetActive(false);
                item.Unlock(skinData, tier);
                return;
            }
        }
    }
}
