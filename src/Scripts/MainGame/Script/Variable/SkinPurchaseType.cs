/*
 * Four ways to buy a skin: coins or one of three snake packs.
 */
using UnityEngine;

public enum SkinPurchaseType
{
    Coin,
    SnakePack1,
    SnakePack2,
    SnakePack3
}
