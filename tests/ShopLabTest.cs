using System.Linq;
using Xunit;

// The shop (skins) and the lab (bars, upgrades), through the scene host/ builds.
public class ShopLabTest
{
    // a first launch: the day-1 reward closed, the home screen left
    const string Home = "wait 2\nclick dailyRewardUI/closeButton\nwait 2\n";

    static bool ShopNotice(GameController gc) => gc.ui.homeUI.buttonHolder.shopButton.GetComponent<ShopButton>().noticeIcon.gameObject.activeSelf;

    [Fact]
    public void BuyingASkinUnlocksOneAndTakesThePrice()
    {
        var play = new Play();
        var gc = play.Game.Scene.gc;
        play.Run(Home);
        gc.Coin = 300;
        var shop = play.Run("wait 3\nclick shopButton\nwait 1\nshow");
        Assert.True(ShopNotice(gc));
        Assert.Contains("UI/shopUI/buyButton/text: 200", shop);
        play.Run("click buyButton\nwait 3\nclick useButton\nwait 1");
        var ids = gc.Data.unlockedSkins[0].ids.ToArray();
        Assert.Equal(2, ids.Length);
        Assert.NotEqual("Snake1", ids[1]);
        Assert.Equal(ids[1], gc.CurrentSkinData.id);
        Assert.Equal(100, gc.Coin);
        Assert.False(ShopNotice(gc));
        Assert.Empty(play.Game.Errors);

        play.Run("quit");
        var again = play.Relaunch();
        again.Run("wait 1");
        Assert.Equal(ids, again.Game.Scene.gc.Data.unlockedSkins[0].ids);
        Assert.Equal(100, again.Game.Scene.gc.Coin);
        Assert.Equal(ids[1], again.Game.Scene.gc.CurrentSkinData.id);
    }

    [Fact]
    public void ChoosingASkinMakesTheNextSnakeWearIt()
    {
        var play = new Play();
        var gc = play.Game.Scene.gc;
        gc.Data.unlockedSkins[0].Add("Snake5"); // unlocked before the shop is laid out
        play.Run(Home + "click shopButton\nwait 1");
        var item = gc.ui.shopUI.shopCategoryHolder.GetShopCategory(0).skinItems[1];
        Assert.Null(UnityEngine.Engine.Click(item.gameObject)); // a tap on the second skin
        play.Run("wait 0.5\nclick shopUI/backButton\nwait 1\nclick playButton\nwait 1");
        Assert.True(item.Selected);
        Assert.Equal("Snake5", gc.PrimarySnake.skinData.id);
        Assert.Empty(play.Game.Errors);
    }

    [Fact]
    public void ASpecialSkinIsBoughtWithCoins()
    {
        var play = new Play();
        var gc = play.Game.Scene.gc;
        play.Run(Home);
        gc.Coin = 400;
        var popup = play.Run("wait 3\nclick shopButton\nwait 1\nclick specialButton\nwait 1\nclick specialLock\nwait 1\nshow");
        Assert.Contains("UI/specialSkinUI/price: 375", popup);
        play.Run("click makeSureBtn\nwait 1");
        Assert.Equal(25, gc.Coin);
        Assert.Equal("Pack0", gc.CurrentSkinData.id);
        Assert.Equal(new[] { "Pack0" }, gc.Data.SpecialSkinItemList.Select(s => s.id));
        Assert.Empty(play.Game.Errors);
    }

    [Fact]
    public void AnUpgradeTakesItsPriceAndWidensTheBar()
    {
        var play = new Play();
        var gc = play.Game.Scene.gc;
        play.Run(Home);
        gc.Coin = 1000;
        Assert.Contains("UI/labUI/sizeUpgradeButton/text: 150", play.Run("wait 3\nclick labButton\nwait 1\nshow"));
        Assert.True(gc.ui.homeUI.labButton.NoticeIcon.gameObject.activeSelf);
        var after = play.Run("click sizeUpgradeButton\nwait 1\nshow");
        Assert.Contains("UI/labUI/sizeUpgradeButton/text: 200", after);
        Assert.Equal(850, gc.Coin);
        play.Run("click labUI/backButton\nwait 1\nclick playButton\nwait 1");
        Assert.Equal(1.74f, gc.bar.Size, 3);
        Assert.Empty(play.Game.Errors);

        play.Run("quit");
        var again = play.Relaunch();
        again.Run("wait 1");
        Assert.Equal(2, (int)again.Game.Scene.gc.Data.barLevel);
        Assert.Equal(1.74f, again.Game.Scene.gc.bar.Size, 3);
    }

    [Fact]
    public void TheRollPicksOnlyLockedSkinsAndNeedsCoins()
    {
        var play = new Play();
        var gc = play.Game.Scene.gc;
        gc.Data.unlockedSkins[0].ids = Enumerable.Range(1, 15).Select(i => "Snake" + i).ToList();
        play.Run(Home);
        // too few coins: the coin bar beeps, nothing is rolled, the video reward screen is offered
        var poor = play.Run("click shopButton\nwait 1\nclick buyButton\nwait 1");
        Assert.Contains("Sound: Beep", poor);
        Assert.Equal(15, gc.Data.unlockedSkins[0].Count);
        Assert.Equal(100, gc.Coin);
        Assert.True(gc.ui.VideoRewardUI.Visible);
        // closed, it lets the game pause again when the app loses focus; offered again on the next try
        play.Run("click VideoRewardUI/closeButton\nwait 0.5\nfocus off");
        Assert.Equal(0f, UnityEngine.Time.timeScale);
        play.Run("focus on\nclick buyButton\nwait 1\nclick VideoRewardUI/adsButton\nwait 3");
        Assert.Equal(100 + gc.balanceData.adRewardCoin, gc.Coin);

        // the only locked skin is the one rolled; then the page is full and the buy button is off
        play.Run("click buyButton\nwait 3\nclick skinPopupUI/closeButton\nwait 1");
        Assert.Equal("Snake16", gc.Data.unlockedSkins[0].ids.Last());
        Assert.Equal(0, gc.Coin);
        Assert.False(gc.ui.shopUI.buyButton.Enabled);
        gc.Coin = 200;
        play.Run("click buyButton\nwait 3");
        Assert.Equal(16, gc.Data.unlockedSkins[0].Count);
        Assert.Equal(200, gc.Coin);
        Assert.Empty(play.Game.Errors);
    }

    [Fact]
    public void TheLabRefusesLockedBarsAndUpgradesPastLevel10OrWithoutCoins()
    {
        var play = new Play();
        var gc = play.Game.Scene.gc;
        gc.Data.barUnlocked[3] = true;
        gc.Data.barLevel = 10;
        gc.Data.missileLevel = 11;
        play.Run(Home);
        gc.Coin = 500;
        var lab = play.Run("wait 3\nclick labButton\nwait 1\nclick barItems1\nwait 0.5\nshow");
        Assert.Equal(0, (int)gc.Data.currentBarIndex);
        Assert.Contains("UI/labUI/missileUpgradeButton/text: MAX", lab);
        Assert.Contains("UI/labUI/sizeUpgradeButton/text: 600", lab);
        Assert.False(gc.ui.homeUI.labButton.NoticeIcon.gameObject.activeSelf);

        Assert.Contains("Sound: Beep", play.Run("click sizeUpgradeButton\nwait 0.5\nclick missileUpgradeButton\nwait 0.5"));
        Assert.Equal(10, (int)gc.Data.barLevel);
        Assert.Equal(11, (int)gc.Data.missileLevel);
        Assert.Equal(500, gc.Coin);

        gc.Coin = 700;
        var maxed = play.Run("wait 0.5\nclick sizeUpgradeButton\nwait 0.5\nclick sizeUpgradeButton\nwait 0.5\nclick barItems3\nwait 0.5\nshow");
        Assert.Contains("UI/labUI/sizeUpgradeButton/text: MAX", maxed);
        Assert.Equal(11, (int)gc.Data.barLevel);
        Assert.Equal(100, gc.Coin);
        Assert.Equal(3, (int)gc.Data.currentBarIndex);
        Assert.Same(play.Game.Scene.data.bars[3].sprite, gc.bar.GetComponent<UnityEngine.SpriteRenderer>().sprite);
        Assert.Empty(play.Game.Errors);
    }
}
