using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class HomeExtrasTest
{
    const string Day = "wait 2\nclick dailyRewardUI/closeButton\nwait 1\nquit";

    [Fact]
    public void NextDayRewardTakenWithTheAdAddsTheAdCoins()
    {
        var play = new Play();
        play.Run(Day);
        play = play.Relaunch();
        var shown = play.Run("clock 25\nwait 2\nshow");
        var ui = play.Game.Scene.ui.dailyRewardUI;
        Assert.Contains("UI/dailyRewardUI/rewardItems1/rewardText: 150", shown);
        Assert.Equal(1f, ui.rewardItems[1].canvasGroup.alpha);
        Assert.Equal(0.3f, ui.rewardItems[0].canvasGroup.alpha);
        Assert.Contains("UI/coinUI/currentCoinText: 400", play.Run("click dailyRewardUI/adsButton\nwait 4\nshow"));
        // the same day again: no reward
        play.Run("quit");
        play = play.Relaunch();
        Assert.DoesNotContain("UI/dailyRewardUI/", play.Run("clock 1\nwait 2\nshow"));
        Assert.Equal(400, play.Game.Scene.gc.Coin);
        Assert.Empty(play.Game.Errors);
    }

    // Four days' rewards taken, then the launch of the fifth day
    static Play FifthDay()
    {
        var play = new Play();
        play.Run(Day);
        for (int d = 1; d < 4; d++) { play = play.Relaunch(); play.Run("clock 25\n" + Day); }
        return play.Relaunch();
    }

    [Fact]
    public void FifthDayRollsASkinThatComesBack()
    {
        var play = FifthDay();
        var rolled = play.Run("clock 25\nwait 6\nquit");
        Assert.Contains("Sound: Roll", rolled);
        Assert.Equal(700, play.Game.Scene.gc.Coin);
        var skins = play.Game.Scene.gc.Data.unlockedSkins[0].ids;
        Assert.Equal(2, skins.Count);
        play = play.Relaunch();
        play.Run("wait 2");
        Assert.Equal(skins, play.Game.Scene.gc.Data.unlockedSkins[0].ids);
        Assert.Empty(play.Game.Errors);
    }

    [Fact]
    public void FifthDayRollWithEveryShopSkinOwnedLeavesTheScreenFree()
    {
        var play = FifthDay();
        var gc = play.Game.Scene.gc;
        play.Run("clock 25\nwait 0.5");
        var holder = gc.ui.shopUI.shopCategoryHolder;
        for (int t = 0; t < 3; t++)
            foreach (var item in holder.GetShopCategory(t).skinItems) holder.GetShopCategory(t).UnlockSkin(gc.CurrentSkinData);
        play.Run("wait 6");
        Assert.Single(gc.Data.unlockedSkins[0].ids);
        Assert.True(gc.ui.GetComponent<CanvasGroup>().blocksRaycasts);
        Assert.Empty(play.Game.Errors);
    }

    [Fact]
    public void FreeGiftGivesCoinsThenAVideoOffersTheNext()
    {
        var play = new Play();
        play.Run("wait 2\nclick dailyRewardUI/closeButton\nwait 2");
        var took = play.Run("click freeGiftButton\nwait 3\nshow\nclick videoRewardBtn");
        Assert.Contains("UI/coinUI/currentCoinText: 150", took);
        Assert.Contains("UI/homeUI/buttonHolder/freeGiftButton/timeText: 00:04:", took);
        Assert.Contains("click videoRewardBtn: ", took); // not offered yet
        play.Run("click freeGiftButton\nwait 2");
        Assert.Equal(150, play.Game.Scene.gc.Coin);
        Assert.Contains("UI/coinUI/currentCoinText: 250", play.Run("wait 30\nclick videoRewardBtn\nwait 3\nshow"));
        Assert.Empty(play.Game.Errors);
    }

    [Fact]
    public void QuickItemsBoughtWithCoinsOrVideoThenUsed()
    {
        var play = new Play();
        var gc = play.Game.Scene.gc;
        play.Run("wait 2\nclick dailyRewardUI/closeButton\nwait 2\nclick playButton\nwait 4");
        for (int i = 0; i < 4; i++) gc.Data.quickItemNums[i] = 0;
        play.Run("click useItems0\nwait 0.5");
        var qui = gc.ui.quickItemUI;
        Assert.Equal(1f, qui.Alpha);
        Assert.Equal(GameState.Pause, gc.currentState);
        int coin = Enumerable.Range(0, 3).First(i => qui.quickItemTypes[i].quickItemType == QuickItemType.Coin);
        int ad = Enumerable.Range(0, 4).First(i => qui.quickItemTypes[i].quickItemType == QuickItemType.Ad);
        var bought = play.Run($"click quickItemTypes{coin}\nwait 0.5\nclick quickItemTypes{ad}\nwait 1\nshow");
        Assert.Equal(100 - gc.balanceData.quickItemPrice, gc.Coin);
        Assert.Contains($"UI/playUI/quickItems/useItems{coin}/itemNumText: 1", bought);
        Assert.Contains($"UI/playUI/quickItems/useItems{ad}/itemNumText: 1", bought);
        // too few coins: nothing bought; and while the game is paused, an item button uses nothing
        gc.Coin = 5;
        play.Run($"click quickItemTypes{coin}\nwait 0.5\nclick useItems{coin}\nwait 0.5");
        Assert.Equal(1, (int)gc.Data.quickItemNums[coin]);
        play.Run("click quickItemUI/closeButton\nwait 0.5");
        Assert.Equal(GameState.Playing, gc.currentState);
        Assert.Equal(1f, Time.timeScale);
        var used = play.Run($"click useItems{coin}\nwait 0.5\nshow");
        Assert.Contains("UI/playUI/itemIndicator/text:", used);
        Assert.Equal(0, (int)gc.Data.quickItemNums[coin]);
        Assert.Equal(0f, qui.Alpha);
        Assert.Empty(play.Game.Errors);
    }

    [Fact]
    public void LanguageFollowsTheSystemAndTheLKey()
    {
        var play = new Play();
        Application.systemLanguage = SystemLanguage.Japanese;
        var first = play.Run("wait 2\nshow");
        Assert.Contains("UI/homeUI/playButton/text: <font=\"Japanese\">プレイ</font>", first);
        Assert.Contains("UI/homeUI/version: ver 1.0.0", first);
        Assert.Contains("UI/homeUI/playButton/text: <font=\"French\">JOUER</font>", play.Run("key L\nshow"));
        Assert.Equal(GameLanguage.French, play.Game.Scene.gc.Language);
    }

    [Fact]
    public void FollowButtonsRewardOneSkinEachAndSocialCallsReachTheSdk()
    {
        var play = new Play();
        var gc = play.Game.Scene.gc;
        play.Run("wait 2\nclick dailyRewardUI/closeButton\nwait 2\nclick shopButton\nwait 1");
        Assert.Contains("OpenURL http://games.example/facebook", play.Run("click facebookButton\nwait 5"));
        Assert.Equal(2, gc.Data.unlockedSkins[0].Count);
        play.Run("click skinPopupUI/useButton\nwait 1");
        Assert.Equal(gc.Data.unlockedSkins[0].ids[1], gc.CurrentSkinData.id);
        Assert.DoesNotContain("Sound: Roll", play.Run("click facebookButton\nwait 5"));
        Assert.Contains("OpenURL http://games.example/instagram", play.Run("click instagramButton\nwait 5"));
        Assert.Equal(3, gc.Data.unlockedSkins[0].Count);
        play.Run("click skinPopupUI/useButton\nwait 1");
        Assert.Equal(gc.Data.unlockedSkins[0].ids[2], gc.CurrentSkinData.id);
        Assert.True(gc.Data.facebookRewarded && gc.Data.instaRewarded);
        var sdk = play.Run("key D\ngui Show Leaderboard\ngui Share Screenshot.");
        Assert.Contains("SDK: Android_ShowLeaderboards LEADERBOARD_BESTSCORE_ID", sdk);
        Assert.Contains("SDK: Android_ShareCircle " + Path.Combine(play.SaveFolder, "ScreenShot.png"), sdk.Split('\n')); // the capture written first
        Assert.True(File.Exists(Path.Combine(play.SaveFolder, "ScreenShot.png")));
        Assert.Empty(play.Game.Errors);
    }

    [Fact]
    public void TencentMessageEndsTheRoundAndShowsItsScreen()
    {
        var play = new Play();
        var gc = play.Game.Scene.gc;
        play.Run("wait 2\nclick dailyRewardUI/closeButton\nwait 2\nclick playButton\nwait 4");
        Assert.NotEmpty(gc.snakes);
        Messenger.Broadcast("OnGameTencentShow");
        var shown = play.Run("wait 1\nshow");
        Assert.Equal(1f, gc.ui.tencentUI.Alpha);
        Assert.Equal(0f, gc.ui.fader.Alpha);
        Assert.Empty(gc.snakes);
        Assert.DoesNotContain("UI/playUI/", shown);
        Assert.Empty(play.Game.Errors);
    }
}
