/*
 * Four skin tiers numbered zero to three in declaration order.
 */
using UnityEngine;

public enum SkinTier
{
    Tier1,
    Tier2,
    Tier3,
    Tier4
}
