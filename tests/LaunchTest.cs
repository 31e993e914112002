using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LaunchTest
{
    [Fact]
    public void FirstLaunchShowsHomeAndSecondLaunchReadsTheSave()
    {
        var play = new Play();
        var home = play.Run("wait 2\nshow");
        Assert.Contains("UI/homeUI/bestScore: 0", home);
        Assert.Contains("UI/coinUI/currentCoinText: 0", home);
        Assert.Contains("UI/dailyRewardUI/rewardItems0/rewardText: 100", home);
        Assert.Equal(0f, play.Game.Scene.ui.fader.Alpha);

        // the day-1 reward taken (100 coins), the sound switched off, the app closed
        var took = play.Run("click dailyRewardUI/closeButton\nwait 3\nshow");
        Assert.Contains("UI/coinUI/currentCoinText: 100", took);
        play.Run("click homeUI/buttonHolder/settingButton\nwait 0.5\nclick homeUI/buttonHolder/soundButton\nwait 0.5\nquit");
        Assert.True(play.Game.Quitted);
        Assert.False(play.Game.Scene.gc.Sound);

        var second = play.Relaunch();
        var again = second.Run("wait 2\nshow");
        Assert.Contains("UI/homeUI/bestScore: 0", again);
        Assert.DoesNotContain("UI/dailyRewardUI/", again);
        Assert.Equal(100, second.Game.Scene.gc.Coin);
        Assert.False(second.Game.Scene.gc.Sound);
        Assert.Contains("UI/coinUI/currentCoinText: 100", again);
        // back after 5 hours away: the time since the last play is kept
        second.Run("focus off\nclock 5\nfocus on");
        Assert.InRange(second.Game.Scene.gc.ElapsedTimeSinceLastPlay, 4.9f, 5.1f);
        Assert.Empty(play.Game.Errors);
        Assert.Empty(second.Game.Errors);
    }

    [Fact]
    public void DebugConsoleOpensAndItsButtonsReachTheirManagers()
    {
        var play = new Play();
        var console = play.Run("wait 2\nkey D\nwait 0.1\nshow");
        Assert.Contains("GUI: English", console);
        Assert.Contains("GUI: Best", console);

        var changed = play.Run("gui English\nwait 0.1\ngui Best\nwait 0.1\nshow");
        Assert.Contains("GUI: Korean", changed);
        Assert.Contains("GUI: Lowest", changed);
        Assert.Equal(GameLanguage.Korean, play.Game.Scene.gc.Language);

        play.Game.Scene.gc.Coin = 40;
        var data = play.Run("gui Show GameData\nwait 0.1\nshow");
        Assert.Contains("GUI: Coins : 40", data);
        Assert.DoesNotContain("GUI: Show Banner", data);
        Assert.DoesNotContain("GUI:", play.Run("gui Close Debug Console\nwait 0.1\nshow"));
    }
}
