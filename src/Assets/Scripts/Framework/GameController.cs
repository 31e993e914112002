using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GameController : GameControllerBase
{
    private static GameController instance;
    public static new GameController Instance
    {
        get
        {
            if (instance == null) { instance = FindObjectOfType<GameController>(); }
            return instance;
        }
    }

    [Header("Scene")] public UI ui;
    public BalanceData balanceData;
    public ChallengeData challengeData;
    public SkinData[] skins;
    public Bar bar;
    public BlockHolder blockHolder;
    public GameCamera gameCamera;
    public SnakePartPro snakePartPro;

    [Header("Prefabs")] public GameObject snakePrefab;
    public GameObject itemPrefab;
    public GameObject rubblePrefab;
    public GameObject missilePrefab;
    public GameObject bulletPrefab;

    [Header("State")] public GameState currentState;
    public GameMode currentMode;
    public ChallengeDataItem challengeDataItem;
    public List<Snake> snakes = new List<Snake>();
    public bool isRandom;
    public bool hasWatched;
    public bool continued;

    private int score;
    private int snakeLevel;
    private int lineLevel;
    private float scrollInterval;

    protected override void Update()
    {
        base.Update();
        if (currentState != GameState.Playing) return;

        float y = blockHolder.Y + Time.deltaTime / scrollInterval;
        bool nextLine = Mathf.Floor(y) > Mathf.Floor(blockHolder.Y);
        blockHolder.Y = y;
        if (nextLine)
        {
            blockHolder.CreateBlockLine(++lineLevel);
            scrollInterval /= balanceData.scrollIntervalMultiplier;
        }
    }

    protected override void DrawGamedataDebug()
    {
        GUILayout.Label("Coins : " + Data.coins);
        GUILayout.Label("Best Score : " + Data.bestScore);
        GUILayout.Label("Play Count : " + Data.playCount);
        GUILayout.Label("Skin : " + Data.skinId);
    }

    public void Reset()
    {
        foreach (Snake snake in snakes)
        {
            Destroy(snake.gameObject);
        }
        snakes = new List<Snake>();
        score = 0;
        BreakedBlock = 0;
        continued = false;
        currentState = GameState.Home;
        snakeLevel = lineLevel = balanceData.initialLevel;
        scrollInterval = balanceData.scrollInterval;
        bar.Reset();
        blockHolder.Reset(lineLevel);
        snakePartPro.Reset();
    }

    public void AddSnake(SkinData skinData)
    {
        Snake primary = PrimarySnake;
        Snake snake = Instantiate(snakePrefab).GetComponent<Snake>();
        snake.Initialize(skinData);
        snakes.Add(snake);
        snake.SetPosition(primary.transform.position);
        snake.Level = primary.Level;
        snake.Status = Snake.SnakeStatus.Active;
        snake.Velocity = new Vector2(UnityEngine.Random.Range(-1f, 1f), 1f);
    }

    public void HideAds()
    {
        adsManager.DestroyBanner();
    }

    public PlayerData Data
    {
        get { return dataManager.GetPlayerData<PlayerData>(); }
    }

    public int Coin
    {
        get { return Data.coins; }
        set
        {
            Data.coins = value;
            ui.coinUI.SetCoin(value);
            ui.playUI.SetCoin(value);
        }
    }

    public int Score
    {
        get { return score; }
        set
        {
            score = value;
            ui.playUI.SetScore(value);
        }
    }

    public int BreakedBlock { get; set; }

    public int SnakeLevel
    {
        get { return PrimarySnake != null ? PrimarySnake.Level : snakeLevel; }
        set
        {
            snakeLevel = value;
            if (PrimarySnake != null)
            {
                PrimarySnake.Level = value;
                snakeLevel = PrimarySnake.Level;
            }
            ui.playUI.SetLevel(snakeLevel);
            if (currentMode == GameMode.Challenge)
            {
                ui.playUI.challengeScore.text = snakeLevel + "/" + challengeDataItem.goalLevel;
            }
        }
    }

    public Snake PrimarySnake
    {
        get { return snakes.FirstOrDefault(snake => snake != null); }
    }

    public SkinData CurrentSkinData
    {
        get { return skins.FirstOrDefault(skin => skin.id == (string)Data.skinId) ?? skins[0]; }
        set { Data.skinId = value.id; }
    }

    public SkinTier CurrentSkinTier
    {
        get
        {
            string id = CurrentSkinData.id;
            for (SkinTier tier = SkinTier.Tier1; tier <= SkinTier.Tier4; tier++)
            {
                if (UnlockedSkins(tier).Contains(id)) return tier;
            }
            return SkinTier.Tier1;
        }
    }

    public SkinData[] GetSkinDatasByTier(SkinTier tier)
    {
        return UnlockedSkins(tier).ids.Select(id => skins.FirstOrDefault(skin => skin.id == id)).Where(skin => skin != null).ToArray();
    }

    public SkinData[] GetLockedSkinDatas()
    {
        UnlockedSkinList unlocked = UnlockedSkins(ui.shopUI.CurrentTier);
        return skins.Where(skin => skin.skinPurchaseType == SkinPurchaseType.Coin && !unlocked.Contains(skin.id)).ToArray();
    }

    public SkinData GetRandomSkinData()
    {
        SkinData[] unlocked = skins.Where(skin => Data.unlockedSkins.Take(Data.unlockedSkins.Count - 1).Any(list => list.Contains(skin.id))).ToArray();
        return unlocked[UnityEngine.Random.Range(0, unlocked.Length)];
    }

    private UnlockedSkinList UnlockedSkins(SkinTier tier)
    {
        return Data.unlockedSkins[tier == SkinTier.Tier4 ? Data.unlockedSkins.Count - 1 : (int)tier];
    }
}
