using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTest
{
    // Home screen (first launch: the day-1 reward closed), then the play button.
    static Play Start(string then = "wait 4")
    {
        var play = new Play();
        play.Run("wait 2\nclick dailyRewardUI/closeButton\nwait 2\nclick homeUI/playButton\n" + then);
        return play;
    }

    // Pixels of a horizontal drag that move the bar by dx (the field, 10.64 wide, spans the 1080-pixel screen)
    static int Px(float dx) => (int)Math.Round(dx * 1080 / 10.64f);

    // An item falls on the bar, as from a broken octa block
    static void Drop(GameController gc, Item.ItemType type)
    {
        var item = UnityEngine.Object.Instantiate(gc.itemPrefab).GetComponent<Item>();
        item.itemType = type;
        item.transform.position = new Vector3(gc.bar.X, 0, 0);
    }

    // The lowest block nearest the middle, moved over the middle, where the snake flies
    static Block Middle(GameController gc, int life = 0)
    {
        var b = gc.blockHolder.blocks.OrderBy(b => b.transform.position.y).ThenBy(b => Math.Abs(b.transform.position.x)).First();
        b.transform.position = new Vector3(0, b.transform.position.y, 0);
        if (life > 0) b.Life = life;
        return b;
    }

    [Fact]
    public void RoundBreaksBlocksAndTheScoreRises()
    {
        var play = Start("wait 0.5\nshow");
        var gc = play.Game.Scene.gc;
        var count = play.Run("show");
        Assert.Contains("UI/playUI/count: 3", count);
        Assert.Contains("Field/Bar/Snake(Clone)/levelText: 1 @ (0, -4)", count);

        // a block of the first line stands over the middle, where the snake leaves the bar
        Middle(gc);
        play.Run("wait 3");
        Assert.Equal(GameState.Playing, gc.currentState);
        int blocks = gc.blockHolder.blocks.Count;
        var shown = play.Run("wait 6\nshow");
        Assert.Matches(@"UI/playUI/score: [1-9]", shown);
        Assert.True(gc.blockHolder.blocks.Count < blocks);
        Assert.Matches(@"UI/playUI/snakePartPro/process: [1-9]\d*%", shown); // the rubble fell on the bar

        // the snake comes down: the bar, dragged a little to the right, sends it back up to the left
        var snake = gc.PrimarySnake;
        for (int i = 0; i < 300 && snake.Velocity.y > 0; i++) play.Run("wait 0.02");
        play.Run($"press playUI/touchListener 540 900\nmove {540 + Px(0.5f)} 900\nrelease");
        for (int i = 0; i < 300 && snake.Velocity.y < 0; i++) play.Run("wait 0.02");
        Assert.True(snake.Velocity.x < -0.2f);
        Assert.Equal(5000, snake.Positions.Count); // the trail its body follows keeps its length

        // a long drag stops at the field's side
        play.Run("press playUI/touchListener 540 900\nmove 1600 900\nrelease");
        Assert.Equal((10.64f - 1.7f) / 2, gc.bar.X, 2);
        Assert.Empty(play.Game.Errors);
    }

    [Fact]
    public void CaughtWideBarItemWidensTheBarForItsTime()
    {
        var play = Start();
        var gc = play.Game.Scene.gc;
        Drop(gc, Item.ItemType.Bar);
        var caught = play.Run("wait 1.5\nshow");
        Assert.Contains("UI/playUI/itemIndicator/text: 20", caught);
        Assert.Equal(3.4f, gc.bar.Size, 2);
        Assert.Contains("UI/playUI/itemIndicator/text: 10", play.Run("wait 10\nshow"));
        var over = play.Run("wait 10\nshow");
        Assert.DoesNotContain("itemIndicator", over);
        Assert.Equal(1.7f, gc.bar.Size, 2);
        Assert.Empty(play.Game.Errors);
    }

    [Fact]
    public void RoundEndsWhenABlockReachesTheFloor()
    {
        var play = Start();
        var gc = play.Game.Scene.gc;
        gc.blockHolder.Y = 7.6f; // the lines lower: the first one just above the floor (-3.7)
        for (int i = 0; i < 100 && gc.PrimarySnake.gameObject.activeSelf; i++) play.Run("wait 0.02");
        Assert.Contains(gc.blockHolder.blocks, b => !b.gameObject.activeSelf);
        Assert.False(gc.PrimarySnake.gameObject.activeSelf);
        play.Run("wait 1");
        Assert.Equal(GameState.Continue, gc.currentState); // OnDied reached: the continue offer
        Assert.Empty(play.Game.Errors);
    }

    [Fact]
    public void FeverShootSnakeItemsAndMissilesChangeTheRound()
    {
        var play = Start();
        var gc = play.Game.Scene.gc;
        var snake = gc.PrimarySnake;
        Drop(gc, Item.ItemType.Fever);
        Assert.Contains("UI/playUI/itemIndicator/text: 15", play.Run("wait 1.5\nshow"));
        Assert.True(snake.FeverMode);
        var color = snake.SnakeColor;
        play.Run("wait 0.02");
        Assert.NotEqual(color, snake.SnakeColor); // it blinks
        var block = Middle(gc, 9);
        int score = gc.Score;
        for (int i = 0; i < 200 && block.gameObject.activeSelf; i++) play.Run("wait 0.02");
        Assert.False(block.gameObject.activeSelf); // one hit
        Assert.Equal(score + 1, gc.Score);

        Drop(gc, Item.ItemType.Shoot);
        play.Run("wait 1.5");
        Assert.False(snake.FeverMode);
        Assert.True(gc.bar.ShootMode);
        block = Middle(gc, 30);
        play.Run("wait 1");
        Assert.NotEmpty(UnityEngine.Object.FindObjectsOfType<Bullet>());
        Assert.InRange(block.Life, 1, 25); // bullets hit it

        Drop(gc, Item.ItemType.Snake);
        play.Run("wait 1.5");
        Assert.Equal(2, gc.snakes.Count);
        Assert.False(gc.bar.ShootMode);

        Assert.Empty(UnityEngine.Object.FindObjectsOfType<Missile>());
        gc.Data.missilePerMinute = 60;
        play.Run("wait 1.1");
        Assert.NotEmpty(UnityEngine.Object.FindObjectsOfType<Missile>());
        Assert.Empty(play.Game.Errors);
    }

    [Fact]
    public void ASnakeSentBackIntoASideWallItTouchesStaysInTheField()
    {
        var play = Start();
        var gc = play.Game.Scene.gc;
        var snake = gc.PrimarySnake;
        var body = snake.GetComponent<Rigidbody2D>();
        Drop(gc, Item.ItemType.Fever);
        play.Run("wait 1.5");
        // the bar, dragged a little to the left, sends the snake up to the right wall
        for (int i = 0; i < 300 && snake.Velocity.y > 0; i++) play.Run("wait 0.02");
        play.Run($"press playUI/touchListener 540 900\nmove {540 - Px(0.6f)} 900\nrelease");
        Vector2 next = snake.transform.position;
        for (int i = 0; i < 300 && next.x < 5.15f; i++) { play.Run("wait 0.02"); next = (Vector2)snake.transform.position + body.velocity * 0.02f; }
        // a block beside the wall, met in the same step: its hit (fever) aims the snake back into the wall
        gc.blockHolder.blocks.First().transform.position = new Vector3(4.56f, next.y + 0.9f, 0);
        float right = 0;
        for (int i = 0; i < 50; i++) { play.Run("wait 0.02"); right = Math.Max(right, snake.transform.position.x); }
        Assert.True(right < 5.2f);
        Assert.Empty(play.Game.Errors);
    }

    [Fact]
    public void SnakeOfLevelNHitsABlockNTimes()
    {
        var play = Start("wait 1");
        var gc = play.Game.Scene.gc;
        gc.SnakeLevel = 3;
        var block = Middle(gc, 5);
        // life 5, level 3: three hits, the snake bounces back
        for (int i = 0; i < 300 && block.Life == 5; i++) play.Run("wait 0.02");
        play.Run("wait 0.3");
        Assert.Equal(2, block.Life);
        Assert.Contains("lifeText: 2 @ (0,", play.Run("show"));
        Assert.True(gc.PrimarySnake.Velocity.y < 0);
        // life 2 below level 3: the block breaks and the snake goes on through it
        for (int i = 0; i < 300 && block.gameObject.activeSelf; i++) play.Run("wait 0.02");
        play.Run("wait 0.1");
        Assert.Equal(0, block.Life);
        Assert.Equal(1, gc.Score);
        Assert.True(gc.PrimarySnake.Velocity.y > 0);

        // a stone block takes as many hits, frames of 0.1 s (a slow device) too
        var stone = UnityEngine.Object.Instantiate(gc.blockHolder.stoneBlockPrefab).GetComponent<StoneBlock>();
        stone.transform.position = new Vector3(0, 20, 0); // out of the snake's way
        gc.timeScale = 5;
        play.Run("wait 0.02");
        Messenger.Broadcast("OnStoneBlockHitBySnake", stone, gc.PrimarySnake, Vector2.zero, Vector2.up); // the first hit, at once
        Assert.Equal(2, play.Run("wait 0.4").Split('\n').Count(l => l == "Sound: HitStone"));
        Assert.Empty(play.Game.Errors);
    }

    [Fact]
    public void RubbleFillsTheLevelBarAndPickupsRaiseLevelAndCoins()
    {
        var play = Start("wait 6.5"); // the rubble of the first block broken has fallen on the bar
        var gc = play.Game.Scene.gc;
        var snake = gc.PrimarySnake;
        gc.snakePartPro.snakePartProcess.fillAmount = 0.9f; // 18 rubbles caught before
        gc.snakePartPro.Process = 90;
        UnityEngine.Object.Instantiate(gc.rubblePrefab).transform.position = new Vector3(0, -3, 0);
        Assert.Contains("UI/playUI/snakePartPro/process: 95%", play.Run("wait 1\nshow"));
        Assert.Contains("UI/playUI/level: <size='50'><b>X</b></size>1", play.Run("show"));
        UnityEngine.Object.Instantiate(gc.rubblePrefab).transform.position = new Vector3(0, -3, 0);
        var full = play.Run("wait 1\nshow");
        Assert.Contains("UI/playUI/snakePartPro/process: 0%", full);
        Assert.Contains("UI/playUI/level: <size='50'><b>X</b></size>2", full);
        Assert.NotNull(snake.child); // a body part added

        // an upgrade of 3 and a coin in the snake's way
        var up = UnityEngine.Object.Instantiate(gc.blockHolder.upgradePrefab).GetComponent<Upgrade>();
        up.Level = 3;
        up.transform.position = new Vector3(0, 2, 0);
        UnityEngine.Object.Instantiate(gc.blockHolder.coinPrefab).transform.position = new Vector3(0, 1, 0);
        gc.Data.noads = true;
        int coins = gc.Coin;
        for (int i = 0; i < 300 && up.gameObject.activeSelf; i++) play.Run("wait 0.02");
        var got = play.Run("wait 0.5\nshow");
        Assert.Contains("UI/playUI/level: <size='50'><b>X</b></size>5", got);
        Assert.Contains($"UI/playUI/coins: {coins + 4}", got); // 4 with no-ads (2 without)
        Assert.Empty(play.Game.Errors);
    }
}
