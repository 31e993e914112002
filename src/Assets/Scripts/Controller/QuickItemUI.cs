/*
 * Pause-style popup for buying quick items. Show freezes the game through GameController, and Hide
 * resumes it. Each time the popup is enabled, its buttons are reset to coin purchases, and one of
 * the first four is picked at random to be paid for by an ad. The time of the last hide is kept so
 * callers can read how long it has been closed.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class QuickItemUI : UIComponent
{
    public Button closeButton;
    public QuickItemButton[] quickItemTypes;
    private System.DateTime hiddenTime;

    private void Awake()
    {
        closeButton.onClick.AddListener(CloseQuickItemUI);
    }

    private void CloseQuickItemUI()
    {
        // The game's time scale is restored at once, while the hide itself runs 0.05 s later.
        GameController.Instance.timeScale = 1;
        DelayedCaller.DelayedCall(0.05f, () =>
        {
            Hide();
        });
    }

    private void OnEnable()
    {
        // Random.Range with ints excludes the upper bound, so this picks index 0 to 3.
        // quickItemTypes needs at least four entries.
        int rAds = Random.Range(0, 4);
        for (int i = 0; i < quickItemTypes.Length; i++)
        {
            quickItemTypes[i].quickItemType = QuickItemType.Coin;
        }
        // Runs after the loop, so exactly one button ends up as the ad option.
        quickItemTypes[rAds].quickItemType = QuickItemType.Ad;
    }

    public override void Reset()
    {
        Alpha = 0;
        hiddenTime = UnbiasedTime.Instance.Now();
    }

    public override void Show()
    {
        // Turns off auto-pause and sets the state to Pause and the time scale to 0, so gameplay
        // halts while the popup is open.
        GameController.Instance.AutoPause = false;
        GameController.Instance.currentState = GameState.Pause;
        GameController.Instance.timeScale = 0;
        Alpha = 1;
    }

    public override void Hide()
    {
        Alpha = 0;
        hiddenTime = UnbiasedTime.Instance.Now();
        GameController.Instance.AutoPause = true;
        GameController.Instance.timeScale = 1;
        GameController.Instance.currentState = GameState.Playing;
        Alpha = 0;
        hiddenTime = UnbiasedTime.Instance.Now();
    }

    /// <summary>
    /// Seconds since the last Reset or Hide, measured with UnbiasedTime rather than the device
    /// clock.
    /// </summary>
    public float ElapsedTimeSinceHidden
    {
        get
        {
            return (float)(UnbiasedTime.Instance.Now() - hiddenTime).TotalSeconds;
        }
    }
}
