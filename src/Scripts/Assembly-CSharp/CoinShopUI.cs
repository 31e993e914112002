/*
 * Shows and hides the coin shop by alpha. It turns GameController's AutoPause off while the shop
 * is visible and records when it was last hidden.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CoinShopUI : UIComponent
{
    public Button closeButton;
    System.DateTime hiddenTime;

    private void Awake()
    {
        closeButton.onClick.AddListener(()=> 
        {
            // Sets Alpha directly instead of calling Hide, so AutoPause and hiddenTime stay
            // unchanged on this path.
            DelayedCaller.DelayedCall(this, 0.03f, () => { Alpha = 0f;});
        });
    }

    public override void Reset()
    {
        Alpha = 0f;
        hiddenTime = UnbiasedTime.Instance.Now();
    }

    public override void Show()
    {
        GameController.Instance.AutoPause = false;
        Alpha = 1f;
    }

    public override void Hide()
    {
        GameController.Instance.AutoPause = true;
        Alpha = 0f;
        hiddenTime = UnbiasedTime.Instance.Now();
    }

    public float ElapsedTimeSinceHidden
    {
        // Seconds since the last Hide or Reset, on UnbiasedTime's clock.
        get { return (float)(UnbiasedTime.Instance.Now() - hiddenTime).TotalSeconds; }
    }
}
