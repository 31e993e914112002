/*
 * Serializable record of one player's progress: coins, best score, upgrades, unlocked bars and
 * skins, reward flags, stored times and counters. Most values use obscured types, which keep them
 * encoded in memory rather than as plain numbers. The initializers give a new player's starting
 * state. UnlockedSkinList wraps each inner id list, because Unity's serializer cannot store a list
 * of lists directly.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using UnityEngine;
#pragma warning disable CS0649

[System.Serializable]
public class PlayerData: PlayerDataBase
{
    public ObscuredBool noads = false;
    public ObscuredBool haveGiftBtn = true;
    public ObscuredBool haveGoldBtn = true;
    public ObscuredInt bestScore = 0;
    public ObscuredInt coins = 0;
    public ObscuredFloat barSize = 1.7f;
    public ObscuredInt barLevel = 1;
    public ObscuredInt missilePerMinute = 0;
    public ObscuredInt missileLevel = 1;
    /// <summary>
    /// Empty until a skin is chosen.
    /// </summary>
    public ObscuredString skinId = string.Empty;
    public ObscuredInt process = 0;
    /// <summary>
    /// Eleven lists at start. The first holds "Snake1", the next nine are empty, and the last holds
    /// sixteen ids from "Pack0" to "Pack15", not in numeric order.
    /// </summary>
    public List<UnlockedSkinList> unlockedSkins = new List<UnlockedSkinList>() { new UnlockedSkinList() { ids = new List<string>() { "Snake1"} }, new UnlockedSkinList(), new UnlockedSkinList(), new UnlockedSkinList(), new UnlockedSkinList(), new UnlockedSkinList(), new UnlockedSkinList(), new UnlockedSkinList(), new UnlockedSkinList(), new UnlockedSkinList(), new UnlockedSkinList { ids = new List<string> { "Pack0", "Pack1", "Pack4", "Pack5", "Pack2", "Pack3", "Pack6", "Pack7", "Pack8", "Pack9", "Pack10", "Pack11", "Pack12", "Pack13", "Pack14", "Pack15" } } };
    /// <summary>
    /// Five slots, all empty at start. This is the same length as BalanceData.dailyRewardsCoin's
    /// default.
    /// </summary>
    public ObscuredString[] dailyRewarded = { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
    public ObscuredInt currentBarIndex = 0;
    /// <summary>
    /// Eight flags, with only the first set. The currentBarIndex of 0 above points at it.
    /// </summary>
    public ObscuredBool[] barUnlocked = { true, false, false, false, false, false, false, false };
    public ObscuredBool facebookRewarded = false;
    public ObscuredBool instaRewarded = false;
    /// <summary>
    /// The time fields below are stored as strings and stay empty until something writes them.
    /// </summary>
    public ObscuredString freeGiftTime = string.Empty;
    public ObscuredString dialyGoldTime = string.Empty;
    public ObscuredString hasWatchedTime = string.Empty;
    public ObscuredBool rateShowed = false;
    public ObscuredInt unlockedSkin = 0;
    public ObscuredInt playCount = 0;
    public ObscuredBool challengeUnlocked = false;
    public ObscuredInt challengeCleared = 0;
    public ObscuredBool snakePack0Purchased = false;
    public ObscuredBool snakePack1Purchased = false;
    public ObscuredBool snakePack2Purchased = false;
    public ObscuredBool snakePack01 = false;
    public ObscuredBool snakePack02 = false;
    public ObscuredBool snakePack03 = false;
    public ObscuredBool snakePack04 = false;
    public ObscuredBool snakePack05 = false;
    public ObscuredBool snakePack06 = false;
    public ObscuredBool snakePack07 = false;
    public ObscuredBool snakePack08 = false;
    public ObscuredBool snakePack09 = false;
    public ObscuredBool snakePack010 = false;
    public ObscuredBool snakePack011 = false;
    public ObscuredBool snakePack012 = false;
    public ObscuredBool snakePack013 = false;
    public ObscuredBool snakePack014 = false;
    public ObscuredBool snakePack015 = false;
    public ObscuredBool snakePack016 = false;
    public ObscuredInt itemDurationUpgrade = 0;
    public ObscuredInt shootPowerUpgrade = 0;
    public List<SkinData> SpecialSkinItemList = new List<SkinData>();
    /// <summary>
    /// Four counts, each starting at 3.
    /// </summary>
    public ObscuredInt[] quickItemNums = { 3, 3, 3, 3 };
    public ObscuredInt giftCount = 0;
    public ObscuredInt continueCount = 0;
}

[System.Serializable]
public class UnlockedSkinList
{
    public List<string> ids = new List<string>();

    /// <summary>
    /// Returns the backing list itself, not a copy, so adding to the result changes this object.
    /// </summary>
    public List<string> ToList()
    {
        return this.ids;
    }
    public void Add(string str)
    {
        ids.Add(str);
    }

    public int Count { get { return ids.Count; } }

    public bool Contains(string str)
    {
        return ids.Contains(str);
    }
}
