/*
 * Persistent game controller that wires the manager components together, restores saved settings
 * at launch and owns global pause, timing and a hidden debug console. Awake keeps a single
 * surviving instance. Start loads player data, applies language and sound, stamps play times,
 * saves, calls the Initialize hook and broadcasts ON_GAME_LAUNCHED. Pause and Resume are shared by
 * AdsManager and focus changes, and Update keeps Time.timeScale in step with the timeScale field
 * while not paused. Play dates are saved as strings on quit and pause and read back by the
 * elapsed-time properties.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// * GameController Base
/// -Initializes all subsystems and provides global properties
/// </summary>
public class GameControllerBase : MonoBehaviour
{
    private static GameControllerBase instance;
    public static GameControllerBase Instance
    {
        get
        {
            // Lazy lookup: the first access searches the scene and caches the result; if none
            // exists it returns null and the next access searches again.
            if (instance == null) { instance = FindObjectOfType<GameControllerBase>(); }
            return instance;
        }
    }

    #region Constants

    public const string ON_GAME_LAUNCHED = "OnGameLaunched";
    public const string ON_BACK_KEY_PRESSED = "OnBackKeyPressed";
    public const string ON_LANGUAGE_CHANGED = "OnLanguageChanged";
    public const string ON_GAME_FOCUS_IN = "OnGameFocusIn";
    public const string ON_GAME_FOCUS_OUT = "OnGameFocusOut";
    public const string ON_GAME_TENCENT_SHOW = "OnGameTencentShow";

    #endregion

    #region Properties

    /// <summary>
    /// Game speed restored by Resume and pushed into Time.timeScale on every unpaused frame, so
    /// Inspector edits apply live.
    /// </summary>
    [Header("Properties")] [Range(0, 1f)] public float timeScale = 1f;

    /// <summary>
    /// Gates OnApplicationFocus; when false, losing focus neither pauses the game nor broadcasts
    /// focus events.
    /// </summary>
    private bool autoPause = true;
    private string startedTime = string.Empty;

    #endregion

    #region Managers

    [Header("Managers")] public AdsManager adsManager;
    public DataManager dataManager;
    public PurchaseManager purchaseManager;
    public SocialManager socialManager;
    public QualityManager qualityManager;
    public ShareManager shareManager;
    public SoundManager soundManager;
    public EffectManager effectManager;

    #endregion

    #region GameText

    [Header("GameText")] public GameTextSet quitText;
    public GameTextSet confirmText;
    public GameTextSet cancelText;

    #endregion

    #region Debug Mode

    [Header("Debug Mode")] 
    private bool debugConsoleVisible;
    private bool debugGameData;
    private int debugPhase;
    private int debugClick;
    private bool logToiOS;
    Texture2D debugTexture;

    #endregion

    private void Awake()
    {
        Application.targetFrameRate = 60;
        BetterStreamingAssets.Initialize();
        // Subscribed before the duplicate check, so a discarded duplicate relies on OnDestroy to
        // unhook it.
        Application.logMessageReceived += HandleLog;

        debugTexture = new Texture2D(1, 1);
        debugTexture.SetPixel(0, 0, new Color(0, 0, 0, 0.7f));
        debugTexture.Apply();

        // The count includes this object, so more than one means another controller already exists
        // and this copy destroys itself before persisting or logging the start event.
        if (FindObjectsOfType<GameControllerBase>().Length > 1)
        {
            Destroy(gameObject);
            return;
        }
        else
        {
            DontDestroyOnLoad(this);
        }
        
        TalkingDataEvent.UpLoadTDEvent("start", "Event");
    }

    private void Start()
    {
        dataManager.LoadPlayerData();

        // Until the player picks a language, each launch follows the device language; the setter
        // also broadcasts ON_LANGUAGE_CHANGED.
        if (!dataManager.Data.hasLanguageChanged)
        {
            Language = GameTextUtils.GetSystemLanguage();
        }

        // Assigning through the property also applies the saved value to AudioListener.pause.
        Sound = dataManager.Data.sound;

        // Stamped only on the first launch, while the field is still empty.
        if (dataManager.Data.firstPlayedDate == string.Empty)
        {
            dataManager.Data.firstPlayedDate = UnbiasedTime.Instance.Now().ToString();
        }

        // Saves at once so the first-played stamp and language survive an early exit.
        dataManager.SavePlayerData();

        startedTime = UnbiasedTime.Instance.Now().ToString();

        Initialize();

        // With a loader present the launch event waits for it to finish; otherwise it fires after
        // a 0.1-second delay.
        LoaderBase loaderBase = FindObjectOfType<LoaderBase>();
        if (loaderBase != null)
        {
            loaderBase.OnLoaderComplete = () => { Messenger.Broadcast(ON_GAME_LAUNCHED); };
        }
        else
        {
            DelayedCaller.DelayedCall(0.1f, () => { Messenger.Broadcast(ON_GAME_LAUNCHED); });
        }
    }

    /// <summary>
    /// Override point for subclasses, called after settings and start time are set and before the
    /// launch event is scheduled.
    /// </summary>
    protected virtual void Initialize()
    {
    }

    protected virtual void OnBackKeyPressed()
    {
        Messenger.Broadcast(ON_BACK_KEY_PRESSED);
    }

    /// <summary>
    /// Receives every Unity log message through logMessageReceived; empty here, for subclasses to
    /// override.
    /// </summary>
    protected virtual void HandleLog(string logString, string stackTrace, LogType type)
    {
    }

    protected void OnGUI()
    {
        // Scales IMGUI uniformly so layouts built for a 600-pixel-tall screen keep their
        // proportions: on a 1200-pixel-tall screen both axes scale by 2.
        const float baseHeight = 600f;
        var scale = new Vector3(1f, Screen.height / baseHeight, 1f);
        scale.x = scale.y;
        scale.z = 1f;

        var oldMatrix = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

        if (!debugConsoleVisible) return;
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), debugTexture);
        if (debugGameData)
        {
            DrawGamedataDebug();
        }
        else
        {
            DrawDefaultDebugConsole();
        }

        // Closing also leaves the game-data view, so reopening starts on the default console.
        if (GUILayout.Button("Close Debug Console"))
        {
            debugConsoleVisible = false;
            debugGameData = false;
        }

        GUI.matrix = oldMatrix;
    }

    protected virtual void DrawGamedataDebug()
    {
    }

    /// <summary>
    /// Each button returns true only for the GUI event of its click, so every action runs once per
    /// press.
    /// </summary>
    private void DrawDefaultDebugConsole()
    {
        GUILayout.Label(Application.identifier);
        GUILayout.Label("Version : " + Application.version);
        GUILayout.Label("Width : " + Screen.width);
        GUILayout.Label("Height : " + Screen.height);

        logToiOS = GUILayout.Toggle(logToiOS, "Log to iOS");

        if (GUILayout.Button("Open ADS Debug Console"))
        {
            adsManager.OpenDebugMode();
        }

        if (GUILayout.Button("Show GameData"))
        {
            debugGameData = true;
        }

        if (GUILayout.Button("Show Rewarded Video"))
        {
            adsManager.ShowRewardedVideo(AdsManager.VideoType.adsVideo);
        }

        if (GUILayout.Button("Show Intersitials"))
        {
            adsManager.ShowInterstitial();
        }

        if (GUILayout.Button("Show Banner"))
        {
            adsManager.ShowBanner();
        }

        if (GUILayout.Button("Purchase Product"))
        {
            // Replaces any earlier success callback, then buys the first configured product.
            purchaseManager.OnPurchaseSucceed = () => { Debug.Log("Purchase Succeed!!"); };
            purchaseManager.PurchaseProduct(Instance.purchaseManager.productDatas[0]);
        }

        if (GUILayout.Button("Show Leaderboard"))
        {
            socialManager.ShowLeaderboard();
        }

        // The caption shows the current language, and a press advances to the next one in the
        // cycle.
        if (GUILayout.Button(Language.ToString()))
        {
            Language = GameTextUtils.GetNextLanguage();
        }

        if (GUILayout.Button(qualityManager.CurrentQuality.ToString()))
        {
            qualityManager.ChangeQuality(qualityManager.GetNextQuality());
        }

        if (GUILayout.Button("Share Screenshot."))
        {
            shareManager.ShareScreenShot("Share ScreenShot!");
        }

        if (GUILayout.Button("Reset"))
        {
        }
    }

    protected virtual void Update()
    {
        // Escape also reports the Android back button, so this drives ON_BACK_KEY_PRESSED.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBackKeyPressed();
        }

        // D and L are keyboard shortcuts that toggle the console and cycle the language in any
        // build.
        if (Input.GetKeyDown(KeyCode.D))
        {
            debugConsoleVisible = !debugConsoleVisible;
        }

        if (Input.GetKeyDown(KeyCode.L))
        {
            Language = GameTextUtils.GetNextLanguage();
        }

        if (Input.GetMouseButtonDown(0))
        {
            // Mouse coordinates start at the bottom left, so this is the top-right 20% corner; in
            // a debug build seven taps there in a row open the console, since the count must
            // exceed 6, and any tap elsewhere resets it.
            if (Input.mousePosition.x > Screen.width * 0.8f && Input.mousePosition.y > Screen.height * 0.8f && Debug.isDebugBuild)
            {
                debugClick++;
                if (debugClick > 6)
                {
                    debugClick = 0;
                    debugConsoleVisible = true;
                }
            }
            else
            {
                debugClick = 0;
            }

            // First step of a hidden gesture: a press on the left 10% strip between 40% and 60% of
            // the height arms phase 1, and any other press clears it.
            if (Input.mousePosition.x < Screen.width * 0.1f)
            {
                if (Input.mousePosition.y > Screen.height * 0.4f)
                {
                    if (Input.mousePosition.y < Screen.height * 0.6f)
                    {
                        debugPhase = 1;
                    }
                    else
                    {
                        debugPhase = 0;
                    }
                }
                else
                {
                    debugPhase = 0;
                }
            }
            else
            {
                debugPhase = 0;
            }
        }

        // In phase 1, moving up the left strip above 90% of the height advances to phase 2.
        if (debugPhase == 1)
        {
            if (Input.mousePosition.x < Screen.width * 0.1f)
            {
                if (Input.mousePosition.y > Screen.height * 0.9f && debugPhase == 1)
                {
                    debugPhase = 2;
                }
            }
        }

        // Releasing in the top-right 10% corner after phase 2 opens the console; every release
        // returns the gesture to phase 0.
        if (Input.GetMouseButtonUp(0))
        {
            if (Input.mousePosition.x > Screen.width * 0.9f)
            {
                if (Input.mousePosition.y > Screen.height * 0.9f && debugPhase == 2)
                {
                    debugConsoleVisible = true;
                }
            }

            debugPhase = 0;
        }

        // Skipped while paused so Pause's zero time scale is not overwritten.
        if (!isPaused)
        {
            Time.timeScale = timeScale;
        }
    }

    private void OnDestroy()
    {
        Application.logMessageReceived -= HandleLog;
    }

    private void OnApplicationQuit()
    {
        // Quit and pause both stamp the last played time and save it, which
        // ElapsedTimeSinceLastPlay reads on the next run.
        dataManager.Data.lastPlayedDate = UnbiasedTime.Instance.Now().ToString();
        dataManager.SavePlayerData();
    }

    private void OnApplicationPause(bool pause)
    {
        // Only the call for going to the background saves; returning from pause does nothing here.
        if (!pause) return;
        dataManager.Data.lastPlayedDate = UnbiasedTime.Instance.Now().ToString();
        dataManager.SavePlayerData();
    }

    private bool isPaused;
    private bool pauseQuickItem;

    private void OnApplicationFocus(bool focus)
    {
        // Focus changes pause or resume the game and broadcast ON_GAME_FOCUS_IN or
        // ON_GAME_FOCUS_OUT, unless AutoPause is off.
        if (!autoPause) return;

        if (focus)
        {
            Resume();
            Messenger.Broadcast(ON_GAME_FOCUS_IN);
        }
        else
        {
            Pause();
            Messenger.Broadcast(ON_GAME_FOCUS_OUT);
        }
    }

    public bool IsPaused
    {
        get { return isPaused; }
    }

    /// <summary>
    /// Freezes time and mutes output by volume; Resume undoes both, taking time scale from the
    /// timeScale field and setting volume to 1.
    /// </summary>
    public void Pause()
    {
        isPaused = true;
        Time.timeScale = 0;
        AudioListener.volume = 0;
    }

    public void Resume()
    {
        isPaused = false;
        Time.timeScale = timeScale;
        AudioListener.volume = 1;
    }

    public void ResetStartTime()
    {
        startedTime = UnbiasedTime.Instance.Now().ToString();
    }

    public float ElapsedTimeSinceStart
    {
        get { return (float)(UnbiasedTime.Instance.Now() - Utilities.ToDateTime(startedTime)).TotalHours; }
    }

    public float ElapsedTimeSinceLastPlay
    {
        get { return (float)(UnbiasedTime.Instance.Now() - Utilities.ToDateTime(dataManager.Data.lastPlayedDate)).TotalHours; }
    }

    public int ElapsedDaySinceLastPlay
    {
        // Whole days since last play, floored: 50 hours gives 50 / 24 = 2.08 and so 2.
        get { return Mathf.Floor(ElapsedTimeSinceLastPlay / 24f).ToInt(); }
    }

    #region Properties

    public GameLanguage Language
    {
        get { return dataManager.Data.language; }
        // Every assignment broadcasts ON_LANGUAGE_CHANGED, which text and font components use to
        // refresh; the change is saved only by a later SavePlayerData.
        set
        {
            dataManager.Data.language = value;
            Messenger.Broadcast(ON_LANGUAGE_CHANGED);
        }
    }

    public bool Sound
    {
        get { return dataManager.Data.sound; }
        set
        {
            dataManager.Data.sound = value;
            // Sound off pauses the AudioListener, separately from the volume that Pause and Resume
            // change.
            AudioListener.pause = !value;
        }
    }

    public bool Haptic
    {
        get { return dataManager.Data.haptic; }
        set
        {
            dataManager.Data.haptic = value;
        }
    }

    public bool AutoPause
    {
        get { return autoPause; }
        set { autoPause = value; }
    }

    public bool PauseQuickItem
    {
        get { return pauseQuickItem; }
        set { pauseQuickItem = value; }
    }
    #endregion
}
