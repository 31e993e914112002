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
        Assert.Empty(play.Game.Errors);
        Assert.Empty(second.Game.Errors);
    }
}
