/*
 * ShowTier first deactivates each set's object, then turns it back on only when that set's tier
 * matches the one asked for.
 */
using System;
using UnityEngine;

public class TierIndicator : MonoBehaviour
{
    public TierObjectSet[] tierObjectSets;

    public void ShowTier(SkinTier skinTier)
    {
        foreach (var item in tierObjectSets)
        {
            item.tierObject.SetActive(false);
            if (item.skinTier == skinTier)
            {
                item.tierObject.SetActive(true);
            }
        }
    }
}

/// <summary>
/// Pairs one tier with one object in the inspector. If several sets share a tier, all of them show.
/// </summary>
[Serializable]
public class TierObjectSet
{
    public SkinTier skinTier;
    public GameObject tierObject;
}
