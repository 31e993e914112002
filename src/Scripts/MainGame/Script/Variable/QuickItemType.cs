/*
 * Two quick-item kinds; Coin is the default zero value.
 */
using UnityEngine;

public enum QuickItemType
{
    Coin,
    Ad
}
