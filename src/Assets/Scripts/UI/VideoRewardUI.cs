/*
 * A popup that gives coins for watching a rewarded video. It is shown and hidden through Alpha
 * alone. Show turns auto-pause off and re-enables the ad button. Hide turns auto-pause back on and
 * records the time, so ElapsedTimeSinceHidden can report the seconds since, measured with
 * UnbiasedTime.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class VideoRewardUI : UIComponent
{
    public Button closeButton;

    public UIButton adsButton;

    private System.DateTime hiddenTime;

    private void Awake()
    {
        closeButton.onClick.AddListener(() =>
        {
            // Hides the popup 0.03 s after the close tap rather than right away.
            DelayedCaller.DelayedCall(this, 0.03f, () => {
                Hide();
            }, false, true, true);
        });
    }

    private void Start()
    {
        adsButton.OnButtonClicked = () =>
        {
            adsButton.enabled = false;
            TalkingDataEvent.UpLoadTDEvent("snake_videoad2", "Event");
            GameController.Instance.ui.Block();
            // Both callbacks are assigned before the video is requested, and they replace any
            // callbacks set earlier on the shared adsManager. Success grants adRewardCoin, then
            // unblocks input and hides; failure only unblocks and hides.
            GameController.Instance.adsManager.OnAdsSucceed = (() =>
            {
                GameController.Instance.Coin += GameController.Instance.balanceData.adRewardCoin;
                GameController.Instance.ui.DisBlock();

                Hide();
        });
            GameController.Instance.adsManager.OnAdsFailed = (() =>
            {
                GameController.Instance.ui.DisBlock();
                Hide();
            });
            DelayedCaller.DelayedCall(this, 0.05f, () =>
            {
                GameController.Instance.adsManager.ShowRewardedVideo(AdsManager.VideoType.adsVideo);
            }, false, true, true);
        };
    }

    public override void Reset()
    {
        Alpha = 0;
        // Sets the hidden time here as well, so ElapsedTimeSinceHidden has a starting point even
        // if the popup was never shown.
        hiddenTime = UnbiasedTime.Instance.Now();
    }

    public override void Show()
    {
        GameController.Instance.AutoPause = false;
        Alpha = 1;
        adsButton.enabled = true;
    }

    public override void Hide()
    {
        GameController.Instance.AutoPause = true;
        Alpha = 0;
        hiddenTime = UnbiasedTime.Instance.Now();
    }

    public float ElapsedTimeSinceHidden
    {
        get
        {
            return (float)(UnbiasedTime.Instance.Now() - hiddenTime).TotalSeconds;
        }
    }
}
