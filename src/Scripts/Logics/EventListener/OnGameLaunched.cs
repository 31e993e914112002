using UnityEngine;
using DG.Tweening;

public class OnGameLaunched : MonoBehaviour {
    void Awake() {
        Messenger.AddListener("OnGameLaunched", Execute);
    }
    void Execute()
    {
        GameController.Instance.ui.fader.Alpha = 1;
        // Any owned special skin item turns on random mode.
        if (GameController.Instance.Data.SpecialSkinItemList.Count != 0) {
            GameController.Instance.isRandom = true;
        }

        // An empty gift time is seeded with the current time.
        if (GameController.Instance.Data.freeGiftTime == "") {
            GameController.Instance.Data.freeGiftTime = UnbiasedTime.Instance.Now().ToString();
        }

        // Reset
        Messenger.Broadcast("DoReset");
        // Show home
        Messenger.Broadcast("DoStartHome");

        // The 200-coin daily gold is granted only while the gold pack button is gone, and only
        // when the day differs from the stored grant time's day.
        if (!GameController.Instance.Data.haveGoldBtn)
        {
            if (UnbiasedTime.Instance.Now().Day != Utilities.ToDateTime(GameController.Instance.Data.dialyGoldTime.ToString()).Day)
            {
                GameController.Instance.ui.coinReceiverUI.Receive(200);
                GameController.Instance.Data.dialyGoldTime = UnbiasedTime.Instance.Now().ToString();
            }
        }

        PlayerData data = GameController.Instance.Data;
        GameController.Instance.Data.hasWatchedTime = UnbiasedTime.Instance.Now().ToString();
        

        if (GameController.Instance.Data.noads)
            GameController.Instance.HideAds();
        else
            GameController.Instance.adsManager.ShowBanner();

        // Unlock Snake Pack
        if (GameController.Instance.Data.snakePack0Purchased)
            GameController.Instance.ui.shopUI.UnlockSnakePack(0);
        if (GameController.Instance.Data.snakePack1Purchased)
            GameController.Instance.ui.shopUI.UnlockSnakePack(1);
        if (GameController.Instance.Data.snakePack2Purchased)
            GameController.Instance.ui.shopUI.UnlockSnakePack(2);

        // Day 0 is given once. Day 1 comes more than 24 hours after first play, and days 2 to 4
        // each more than 24 hours after the previous claim. ShowReward stamps the claimed day with
        // the current time, so the next day's check fails in the same launch.
        if (data.dailyRewarded[0] == "") {
            ShowReward(0);
        }
        if (data.dailyRewarded[1] == "" && (UnbiasedTime.Instance.Now() - Utilities.ToDateTime(data.firstPlayedDate)).TotalHours > 24) {
            ShowReward(1);
        }
        if (data.dailyRewarded[2] == "" && data.dailyRewarded[1] != "" && (UnbiasedTime.Instance.Now() - Utilities.ToDateTime(data.dailyRewarded[1])).TotalHours > 24) {
            ShowReward(2);
        }
        if (data.dailyRewarded[3] == "" && data.dailyRewarded[2] != "" && (UnbiasedTime.Instance.Now() - Utilities.ToDateTime(data.dailyRewarded[2])).TotalHours > 24) {
            ShowReward(3);
        }
        if (data.dailyRewarded[4] == "" && data.dailyRewarded[3] != "" && (UnbiasedTime.Instance.Now() - Utilities.ToDateTime(data.dailyRewarded[3])).TotalHours > 24) {
            ShowReward(4);
        }
        // Does nothing while a daily reward popup is showing.
        ShowNewPackage();
    }

    /// <summary>
    /// The claim is stamped as soon as the popup opens, not when it is closed, and input stays
    /// blocked until a callback unblocks it.
    /// </summary>
    void ShowReward(int day) {
		GameController.Instance.Data.dailyRewarded[day] = UnbiasedTime.Instance.Now().ToString();
        GameController.Instance.ui.Block();

        GameController.Instance.ui.dailyRewardUI.Active = day;
        GameController.Instance.ui.dailyRewardUI.gameObject.SetActive(true);
        DelayedCaller.DelayedCall(0.5f, delegate() {
            GameController.Instance.soundManager.PlaySound("Unlock");
            GameController.Instance.ui.dailyRewardUI.Show();
        });

        // Day 4 rolls a skin instead of coins, so the ad button is hidden.
        if(day==4)
        {
            GameController.Instance.ui.dailyRewardUI.adsButton.gameObject.SetActive(false);
            DelayedCaller.DelayedCall(1.0f, delegate () {
                GameController.Instance.ui.skinPopupUI.Show();
                // Nothing is granted once every shop skin is unlocked. The tier starts at 0, moves
                // to 1 if category 0 is full, and to 2 if category 1 is full; the later check
                // wins.
                GameController.Instance.ui.skinPopupUI.OnRollFinished = skinData => {
                if (GameController.Instance.ui.shopUI.AllUnlocked) {
                        GameController.Instance.ui.DisBlock();
                        return;
                }

                    int tierIndex = 0;
                    if (GameController.Instance.ui.shopUI.shopCategoryHolder.GetShopCategory(0).AllUnlocked)
                        tierIndex = 1;
                    if (GameController.Instance.ui.shopUI.shopCategoryHolder.GetShopCategory(1).AllUnlocked)
                        tierIndex = 2;

                    GameController.Instance.ui.shopUI.shopCategoryHolder.GetShopCategory(tierIndex).UnlockSkin(skinData);
                    GameController.Instance.Data.unlockedSkins[0].Add(skinData.id);
                    GameController.Instance.dataManager.SavePlayerData();
                    GameController.Instance.ui.DisBlock();
                };
            });
        }
        else
        {
            GameController.Instance.ui.dailyRewardUI.OnCloseClicked = delegate () {
                // Closing gives the day's coins, and the ad path adds dailyRewardAdCoin on top.
                // For example, 100 and 50 give 150.
                GameController.Instance.Coin += GameController.Instance.balanceData.dailyRewardsCoin[day];
                GameController.Instance.dataManager.SavePlayerData();
                GameController.Instance.ui.DisBlock();
            };

            GameController.Instance.ui.dailyRewardUI.OnAdsRewarded = delegate () {
                GameController.Instance.Coin += GameController.Instance.balanceData.dailyRewardsCoin[day] + GameController.Instance.balanceData.dailyRewardAdCoin;
                GameController.Instance.dataManager.SavePlayerData();
                GameController.Instance.ui.DisBlock();
            };
            
        }

        
    }

    /// <summary>
    /// The gift bag takes priority over the gold bag; only one is shown.
    /// </summary>
    void ShowNewPackage() {
        if (GameController.Instance.ui.dailyRewardUI.gameObject.activeInHierarchy)
        {
            return;
        }
        
        if (GameController.Instance.Data.haveGiftBtn)
        {
            DelayedCaller.DelayedCall(0.5f, delegate ()
            {
                GameController.Instance.ui.newGiftBagUI.Show();
            });
        }
        else if(GameController.Instance.Data.haveGoldBtn)
        {
            DelayedCaller.DelayedCall(0.5f, delegate ()
            {
                GameController.Instance.ui.newGoldBagUI.Show();
            });
        }
    }
}
