/*
 * Holds game-balance tuning numbers as a ScriptableObject asset made from the Data/BalanceData
 * menu, grouped under inspector headers for the bar, block odds, block scrolling and level growth,
 * snake level and speed, item durations, upgrade prices and coin rewards. The values written here
 * are only defaults; a saved asset's serialized values replace them.
 */
using UnityEngine;

[CreateAssetMenu (fileName = "BalanceData", menuName = "Data/BalanceData")]
public class BalanceData : ScriptableObject
{
    [Header ("Bar")]
    public float barWideRatio = 2.0f;

    [Header ("Block Odds")]
    public float octaBlockOdds = 0.3f;
    public float itemOdds = 0.3f;
    public float stoneBlockOdds = 0.2f;
    public float stoneBlockChallengeOdds = 0.25f;

    [Header ("Block")]
    public float scrollInterval = 10f;
    public float scrollIntervalMultiplier = 1.01f;
    public float initialMaximumBlockLevelMultiplier = 2f;
    public float MaximumBlockLevelMultiplier = 1.014f;
    public int defaultBlockColsAmount = 2;

    [Header ("Snake")]
    public int initialLevel = 1;
    public int maximumLevel = 50;
    public float initialSpeed = 8;
    public float maximumSpeed = 16;
    public float additionalSpeedRatio = 1.02f;

    [Header ("Item")]
    public float barItemDuration = 20f;
    public float feverItemDuration = 15f;
    public float shootItemDuration = 15f;

    [Header ("Upgrade")]
    public float barSizeUpgrade = 0.04f;
    public int barSizeUpgradeBasePrice = 100;
    public int barSizeUpgradePrice = 50;
    /// <summary>
    /// Has no initializer, so it is 0 unless the asset sets it.
    /// </summary>
    public int missileUpgradeBasePrice;
    public int missileUpgrade = 6;
    public int missileUpgradePrice = 100;

    [Header ("Economy")]
    public int quickItemPrice = 15;
    public int adRewardCoin = 100;
    public int shopAdRewardCoin = 100;
    public int dailyRewardAdCoin = 150;
    public int skinPriceTier1 = 200;
    public int skinPriceTier2 = 300;
    public int skinPriceTier3 = 400;
    public int freeGiftCoin = 50;
    /// <summary>
    /// Five entries, all 0 until set in the asset.
    /// </summary>
    public int[] dailyRewardsCoin = new int[5];
}
