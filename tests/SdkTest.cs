using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using SDK = Stubs.Android.U3dPlugin;

// Purchases, ads, sign-in, redeem code, exit, through the SDK stand-in.
public class SdkTest
{
    const string Home = "wait 2\nclick dailyRewardUI/closeButton\nwait 3\n";
    const string Special = "click shopButton\nwait 1\nclick specialButton\nwait 1\n";

    static List<string> Log()
    {
        var log = new List<string>();
        Application.logMessageReceived += (text, stack, type) => log.Add(text);
        return log;
    }

    [Fact]
    public void UnpaidPurchasesGrantNothing()
    {
        var play = new Play();
        play.Run(Home + "quit");
        play = play.Relaunch(); // the same day, no reward: the gift bag is offered
        var log = Log();
        var gc = play.Game.Scene.gc;
        var seen = play.Run("wait 2\nclick buyGiftBtn\nwait 1.5\nclick newGiftBagUI/closeBtn\nwait 1\nclick noadsButton\nwait 1\n"
            + Special + "click snakePackButton0\nwait 1.5\nclick coinButton0\nwait 1.5\nshow");
        gc.purchaseManager.RestorePurchases();
        play.Run("wait 1");
        foreach (var id in new[] { "snakebs_noads", "snakebs_pack_1", "snakebs_coin_1", "snakebs_pack_4" })
            Assert.Contains(log, l => l.EndsWith("Unity_BillingCallBack():1|" + id));
        Assert.Contains(log, l => l.Contains("Restore"));
        Assert.DoesNotContain("Android_CloseBannerAD", seen);
        Assert.Contains("UI/coinUI/currentCoinText: 100", seen);
        Assert.False(gc.Data.noads || gc.Data.snakePack0Purchased || !gc.Data.haveGiftBtn);
        Assert.Equal(0f, gc.ui.loadingScreenUI.Alpha);
        Assert.True(gc.ui.GetComponent<CanvasGroup>().blocksRaycasts);
        Assert.Empty(play.Game.Errors);
    }

    [Fact]
    public void PaidNoAdsHidesBannerOnce()
    {
        var play = new Play();
        SDK.BillingPaid = true;
        Assert.Contains("SDK: Android_BannerAD", play.Run(Home));
        var seen = play.Run("click noadsButton\nwait 1.5\nclick noadsButton\nwait 1.5\nquit").Split('\n');
        Assert.Single(seen, l => l == "SDK: Android_CloseBannerAD");
        Assert.Single(seen, l => l == "Sound: Unlock");
        var again = play.Relaunch();
        Assert.DoesNotContain("Android_BannerAD", again.Run("wait 2"));
        Assert.True(again.Game.Scene.gc.Data.noads);
        Assert.Empty(play.Game.Errors);
    }

    [Fact]
    public void PaidSnakePacksShowSkinsAndUpgrades()
    {
        var play = new Play();
        SDK.BillingPaid = true;
        play.Run(Home + Special + "click snakePackButton0\nwait 1.5\nclick snakePackButton1\nwait 1.5\nclick snakePackButton2\nwait 1.5\nquit");
        var again = play.Relaunch();
        again.Run("wait 2");
        var gc = again.Game.Scene.gc;
        var sp = gc.ui.shopUI.shopCategoryHolder.special;
        Assert.False(sp.snakePackButton0.gameObject.activeSelf || sp.snakePackButton1.gameObject.activeSelf || sp.snakePackButton2.gameObject.activeSelf);
        Assert.All(gc.ui.shopUI.shopCategoryHolder.GetShopCategory(3).skinItems, s => Assert.True(s.gameObject.activeSelf));
        Assert.True(gc.Data.snakePack0Purchased && gc.Data.snakePack1Purchased && gc.Data.snakePack2Purchased);
        Assert.Equal(3, (int)gc.Data.shootPowerUpgrade);
        Assert.Equal(7, (int)gc.Data.itemDurationUpgrade);
        Assert.Empty(play.Game.Errors.Concat(again.Game.Errors));
    }

    [Fact]
    public void PaidCoinPacksGiveTheirCoins()
    {
        var play = new Play();
        SDK.BillingPaid = true;
        var seen = play.Run(Home + Special + string.Concat(Enumerable.Range(0, 4).Select(i => $"click coinButton{i}\nwait 3\n")) + "show\nquit");
        Assert.Contains("UI/coinUI/currentCoinText: 8600", seen); // 100 + 500 + 1000 + 2000 + 5000
        Assert.Equal(8600, play.Relaunch().Game.Scene.gc.Coin);
        Assert.Empty(play.Game.Errors);
    }

    [Fact]
    public void PaidGiftBagThenGoldBagEachDay()
    {
        var play = new Play();
        SDK.BillingPaid = true;
        play.Run(Home + "quit");
        play = play.Relaunch();
        Assert.Contains("currentCoinText: 600", play.Run("wait 2\nclick buyGiftBtn\nwait 4\nshow\nquit"));
        var gc = play.Game.Scene.gc;
        Assert.False(gc.Data.haveGiftBtn);
        Assert.Single(gc.Data.unlockedSkins[(int)SkinTier.Tier3].ids);

        var second = play.Relaunch();
        second.Run("wait 2");
        Assert.Equal(1f, second.Game.Scene.gc.ui.newGoldBagUI.Alpha);
        Assert.Contains("currentCoinText: 800", second.Run("click buyGoldBtn\nwait 3\nshow\nquit"));
        Assert.Equal(800, second.Relaunch().Game.Scene.gc.Coin); // the same day: nothing more
        var nextDay = second.Relaunch();
        nextDay.Run("clock 24\nwait 3");
        Assert.Equal(1000, nextDay.Game.Scene.gc.Coin);
        Assert.Empty(play.Game.Errors.Concat(second.Game.Errors));
    }

    [Fact]
    public void RewardedVideosAndAdCallsReachTheSdk()
    {
        var play = new Play();
        Assert.Contains("SDK: Android_BannerAD", play.Run("wait 2"));
        var seen = play.Run("click dailyRewardUI/adsButton\nwait 3\nshow\nclick shopButton\nwait 1\nclick shopUI/adsButton\nwait 3\nshow\n"
            + "click shopUI/backButton\nwait 1\nclick freeGiftButton\nwait 32\nshow\nclick videoRewardBtn\nwait 3\nshow\nkey D\ngui Show Intersitials\ngui Show Banner");
        Assert.Contains("currentCoinText: 250", seen);  // 100 + 150, the daily reward's video
        foreach (var coins in new[] { 350, 400, 500 }) // the shop's video, the free gift, its video (OnCanGetGift)
            Assert.Contains("currentCoinText: " + coins, seen);
        Assert.Contains("SDK: Android_PopAD\nSDK: Android_BannerAD", seen);
        Assert.Empty(play.Game.Errors);
    }

    [Fact]
    public void FailedVideoGivesNothingAndUnblocks()
    {
        var play = new Play();
        SDK.VideoFails = true;
        var gc = play.Game.Scene.gc;
        play.Run("wait 2\nclick dailyRewardUI/adsButton\nwait 3\nclick shopButton\nwait 1\nclick shopUI/adsButton\nwait 3");
        Assert.Equal(0, gc.Coin);
        Assert.True(gc.ui.GetComponent<CanvasGroup>().blocksRaycasts);
        Assert.Empty(play.Game.Errors);
    }

    [Fact]
    public void SignInAndOutFollowTheSdk()
    {
        var play = new Play();
        var holder = play.Game.Scene.ui.homeUI.buttonHolder;
        play.Run(Home + "click homeUI/buttonHolder/settingButton\nwait 0.5");
        UnityHelper.Instance.Unity_LoginOutCallBack("1"); // the SDK reports the player signed out
        Assert.True(holder.loginBtn.gameObject.activeSelf);
        play.Run("click homeUI/buttonHolder/loginBtn\nwait 0.5");
        Assert.True(holder.logoutBtn.gameObject.activeSelf && !holder.loginBtn.gameObject.activeSelf);
        play.Run("click homeUI/buttonHolder/logoutBtn\nwait 0.5");
        Assert.True(holder.loginBtn.gameObject.activeSelf && !holder.logoutBtn.gameObject.activeSelf);
        Assert.Empty(play.Game.Errors);
    }

    [Fact]
    public void RedeemCodeIsRefusedWithAToast()
    {
        var play = new Play();
        var ui = play.Game.Scene.ui;
        var seen = play.Run(Home + "click homeUI/buttonHolder/settingButton\nwait 0.5\nclick redeemBtn\nwait 0.5\ntype inputText ABC123\nclick redeemCodeUI/redeemBtn\nwait 1");
        Assert.Contains("Toast: 兑换失败", seen);
        Assert.Equal("", ui.redeemCodeUI.inputText.text);
        Assert.Equal(0f, ui.loadingScreenUI.Alpha);
        Assert.Empty(play.Game.Errors);
    }

    [Fact]
    public void EscapeAsksTheSdkForTheExitDialog()
    {
        var play = new Play();
        var ui = play.Game.Scene.ui;
        play.Run(Home + "key Escape\nwait 0.5");
        Assert.Equal(1f, ui.exitUI.Alpha);
        play.Run("click exitUI/closeBtn\nwait 0.5");
        Assert.Equal(0f, ui.exitUI.Alpha);
        var links = play.Run("click infoButton\nwait 1\nclick privacyButton\nclick termsButton\nclick adButton\nwait 1\nclick infoUI/closeButton\nwait 1");
        Assert.Equal(3, links.Split('\n').Count(l => l.StartsWith("OpenURL http")));
        play.Run("key Escape\nwait 0.5\nclick exitBtn");
        Assert.True(play.Game.Quitted);
        Assert.Empty(play.Game.Errors);
    }
}
