using System.Linq;
using UnityEngine;
using Xunit;

public class AfterRoundTest
{
    // A first launch, the day's reward taken (100 coins), a normal round started
    static Play Start()
    {
        var play = new Play();
        play.Run("wait 2\nclick dailyRewardUI/closeButton\nwait 2\nclick playButton\nwait 4");
        return play;
    }

    // The round ends as when the bar misses the snake: it falls into the dead zone
    static string Die(Play play, int score, bool video = true)
    {
        var gc = play.Game.Scene.gc;
        gc.Score = score;
        UnityHelper.AdVdioSwitch = video;
        gc.PrimarySnake.SetPosition(new Vector3(0, -7.5f, 0));
        gc.PrimarySnake.Velocity = Vector2.down;
        return play.Run("wait 1\nshow");
    }

    [Fact]
    public void ContinuingWithAVideoPutsTheRoundBackInPlay()
    {
        var play = Start();
        var gc = play.Game.Scene.gc;
        var died = Die(play, 7);
        Assert.Contains("UI/continueUI/continueButton/count: 8", died);
        Assert.DoesNotContain("goldContinueBtn", died);

        var back = play.Run("click continueUI/continueButton\nwait 2\nshow");
        Assert.Equal(GameState.Playing, gc.currentState);
        Assert.True(gc.Score >= 7); // the score goes on from where it stopped
        Assert.Contains("Snake(Clone)/levelText: 1", back);
        Assert.DoesNotContain("continueUI", back);
        Assert.Equal(100, gc.Coin);

        // once per round: the next end shows the result
        var end = Die(play, 9);
        Assert.DoesNotContain("continueUI", end);
        Assert.Contains("UI/resultUI/currentScore: 9", play.Run("wait 1\nshow"));
        Assert.Empty(play.Game.Errors);
    }

    [Fact]
    public void TheResultKeepsANewBestScoreAndPaysTheRewardCoins()
    {
        var play = Start();
        var gc = play.Game.Scene.gc;
        Die(play, 60);
        var result = play.Run("click continueUI/closeButton\nwait 2\nshow");
        Assert.Contains("UI/resultUI/currentScore: 60", result);
        Assert.Contains("UI/resultUI/coinText: +135", result);
        Assert.True(gc.ui.barUnlockUI.Visible && gc.Data.barUnlocked[1] && !gc.Data.barUnlocked[2]);
        Assert.True(gc.ui.challengeUnlockUI.Visible && gc.Data.challengeUnlocked);

        play.Run("click barUnlockUI/okButton\nwait 1\nclick challengeUnlockUI/okButton\nwait 1");
        Assert.Contains("UI/coinUI/currentCoinText: 235", play.Run("click resultUI/getRewardBtn\nwait 3\nshow"));
        Assert.Contains("UI/coinUI/currentCoinText: 370", play.Run("click resultUI/adsButton\nwait 3\nshow"));
        Assert.False(gc.ui.resultUI.adsButton.gameObject.activeSelf);

        Assert.Contains("UI/playUI/bestScore: 60", play.Run("click resultUI/restartButton\nwait 4\nshow"));
        Assert.Equal(GameState.Playing, gc.currentState);
        Die(play, 20); // this time the continue count runs out
        Assert.Contains("UI/resultUI/currentScore: 20", play.Run("wait 10\nshow"));
        var home = play.Run("click resultUI/buttonHolder/homeButton\nwait 2\nshow\nquit");
        Assert.Equal(GameState.Home, gc.currentState);
        Assert.Contains("UI/homeUI/bestScore: 60", home);

        var again = play.Relaunch();
        again.Run("wait 2");
        var data = again.Game.Scene.gc.Data;
        Assert.Equal((60, 370, 2), ((int)data.bestScore, (int)data.coins, (int)data.playCount));
        Assert.True(data.barUnlocked[1] && data.challengeUnlocked);
        Assert.Empty(play.Game.Errors);
    }

    [Fact]
    public void AChallengeStageReachedRaisesTheClearedCount()
    {
        var play = new Play();
        var gc = play.Game.Scene.gc;
        play.Run("wait 2\nclick dailyRewardUI/closeButton\nwait 2");
        gc.Data.challengeUnlocked = true;
        var list = play.Run("wait 1\nclick homeUI/challengeButton\nwait 1\nshow");
        Assert.Contains("UI/challengeUI/stageText: 0/10", list);
        Assert.Contains("UI/challengeUI/snakeDisplayer/levelText: x1", list);

        var stage = play.Run("click Stage1\nwait 4\nshow");
        Assert.Contains("UI/playUI/challengeScore: 1/8", stage);
        Assert.Equal(GameState.Playing, gc.currentState);

        // one level short of the goal, the snake takes an upgrade of one level
        gc.SnakeLevel = 7;
        var upgrade = Object.FindObjectsOfType<Upgrade>().First();
        upgrade.Level = 1;
        upgrade.transform.position = gc.PrimarySnake.transform.position;
        play.Run("wait 3");
        Assert.Equal(1, (int)gc.Data.challengeCleared);
        Assert.True(gc.ui.resultUI.succeedImg.gameObject.activeSelf && gc.ui.resultUI.playButton.gameObject.activeSelf);

        Assert.Contains("UI/playUI/challengeScore: 2/11", play.Run("click resultUI/playButton\nwait 4\nshow"));
        Die(play, 0);
        play.Run("click continueUI/closeButton\nwait 2");
        Assert.True(gc.ui.resultUI.failedImg.gameObject.activeSelf && gc.ui.resultUI.restartButton.gameObject.activeSelf);
        Assert.Contains("UI/challengeUI/stageText: 1/10", play.Run("click resultUI/backButton\nwait 2\nshow"));
        Assert.Empty(play.Game.Errors);
    }

    [Fact]
    public void ARoundStartedFromHomeAfterTheResultBeginsAfresh()
    {
        var play = Start();
        var gc = play.Game.Scene.gc;
        Die(play, 13);
        var old = Object.FindObjectsOfType<Block>();
        play.Run("click continueUI/closeButton\nwait 2\nclick resultUI/challengeButton\nwait 2\nclick challengeUI/backButton\nwait 2");
        var round = play.Run("click playButton\nwait 4\nshow");
        Assert.Equal(0, gc.Score);
        Assert.DoesNotContain(Object.FindObjectsOfType<Block>(), old.Contains);
        // the coin counter shows in each round, a restarted one too
        Assert.Contains("UI/coinUI/currentCoinText: 100", round);
        Die(play, 5);
        Assert.Contains("UI/coinUI/currentCoinText: 100", play.Run("click continueUI/closeButton\nwait 2\nclick resultUI/restartButton\nwait 4\nshow"));
        Assert.Empty(play.Game.Errors);
    }

    [Fact]
    public void TheCoinContinueIsRefusedBelow50Coins()
    {
        var play = Start();
        var gc = play.Game.Scene.gc;
        gc.Coin = 49;
        var end = Die(play, 3, video: false);
        Assert.DoesNotContain("continueUI", end);
        Assert.Contains("UI/resultUI/currentScore: 3", play.Run("wait 1\nshow"));
        Assert.Equal(49, gc.Coin);

        play.Run("click resultUI/restartButton\nwait 4");
        gc.Coin = 50;
        Assert.Contains("UI/continueUI/goldContinueBtn/count: 8", Die(play, 3, video: false));
        play.Run("click continueUI/goldContinueBtn\nwait 1");
        Assert.Equal(GameState.Playing, gc.currentState);
        Assert.Equal(0, gc.Coin);
        Assert.Empty(play.Game.Errors);
    }

    [Fact]
    public void TheRewardCoinsRiseBeyond50And100Points()
    {
        var play = Start();
        play.Game.Scene.gc.Coin = 0;
        foreach (var (score, coins) in new[] { (50, 100), (51, 114), (100, 225), (101, 252) })
        {
            Die(play, score, video: false);
            Assert.Contains("UI/resultUI/coinText: +" + coins, play.Run("wait 1\nshow"));
            play.Run("click resultUI/restartButton\nwait 4");
        }
        Assert.Empty(play.Game.Errors);
    }
}
