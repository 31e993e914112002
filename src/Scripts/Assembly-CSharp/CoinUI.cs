/*
 * Displays the coin balance and animates changes to it. The balance lives only as the text of
 * currentCoinText. CurrentCoin and ReceivedCoin parse their labels and write back by formatting,
 * so a tween on them rewrites the text each frame. SetCoin picks the animation: drops go through
 * ConsumeCoin, gains of 10 or more through AddCoin with its received label, and smaller gains
 * snap. Reset uses the CanvasGroup cached in Awake.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CoinUI : UIComponent
{
    public TextMeshProUGUI currentCoinText;
    public TextMeshProUGUI receivedCoinText;
    CanvasGroup receivedCoinCanvasGroup;

    private void Awake()
    {
        receivedCoinCanvasGroup = receivedCoinText.GetComponent<CanvasGroup>();
    }

    public override void Reset()
    {
        receivedCoinCanvasGroup.alpha = 0;
    }

    public void SetCoin(int value)
    {
        if (value == CurrentCoin)
        {
            CurrentCoin = value;
        }
        else if (value < CurrentCoin)
        {
            ConsumeCoin(CurrentCoin - value);
        }
        else if (value > CurrentCoin)
        {
            // E.g. while 100 is shown, a new value of 105 snaps, and 150 calls AddCoin(50).
            if (value - CurrentCoin < 10)
            {
                CurrentCoin = value;
            }
            else
            {
                AddCoin(value-CurrentCoin);
            }
        }
    }

    public void AddCoin(int coinAmount)
    {
        GameController.Instance.soundManager.PlaySound("Coin", 1f, 1f, false);
        receivedCoinCanvasGroup.alpha = 1f;
        receivedCoinText.text = coinAmount.ToString();
        // After a 1-second pause the balance counts up while the received label counts down to 0,
        // both over 1 second. The label is hidden at 2 seconds, once both are done.
        DelayedCaller.DelayedCall(this,1f,()=> 
        {
            GameController.Instance.soundManager.PlaySound("Coins", 1f, 1f, false);
            // The target is computed when this callback runs, from the value displayed at that
            // moment.
            DOTween.To(()=>CurrentCoin, x => CurrentCoin = x, CurrentCoin + coinAmount, 1f);
            DOTween.To(() => ReceivedCoin, x => ReceivedCoin = x, 0, 1f);
        }, false, true, true);
        DelayedCaller.DelayedCall(this, 2f, () =>
        {
            receivedCoinCanvasGroup.alpha = 0f;
        }, false, true, true);
    }

    public void ConsumeCoin(int coinAmount)
    {
        // The sound plays only while visible, but the count-down runs either way.
        if (Visible)
        {
            GameController.Instance.soundManager.PlaySound("Coins", 1f, 1f, false);
        }
        receivedCoinCanvasGroup.alpha = 0;
        DOTween.To(() => CurrentCoin, x => CurrentCoin = x, CurrentCoin - coinAmount, 1f);
    }

    public void Beep()
    {
        GameController.Instance.soundManager.PlaySound("Beep", 1f, 1f, false);
        // Completing earlier tweens on the transform first keeps repeated beeps from stacking the
        // shake offset.
        DOTween.Kill(transform, true);
        transform.DOLocalMoveX(10, 0.5f).From().SetEase(Ease.OutElastic);
        // Ten yoyo loops of 0.04 seconds flash the text red for about 0.4 seconds, then force it
        // back to white.
        DOTween.To(() => currentCoinText.color, x => currentCoinText.color = x, Color.red, 0.04f).SetEase(Ease.Linear).SetLoops(10, LoopType.Yoyo).OnComplete(()=> 
        {
            currentCoinText.color = Color.white;
        });
    }

    public int CurrentCoin
    {
        get { return Utilities.ToInt(currentCoinText.text); }
        set { currentCoinText.text = value.ToString(); }
    }

    public int ReceivedCoin
    {
        get { return Utilities.ToInt(receivedCoinText.text); }
        set { receivedCoinText.text = value.ToString(); }
    }

    public override void Show()
    {
        DOTween.To(() => Alpha, x => Alpha = x, 1f, 0.5f);
    }

    public void ShowImmediately()
    {
        Alpha = 1f;
    }

    public override void Hide()
    {
        DOTween.To(() => Alpha, x => Alpha = x, 0f, 0.5f);
    }
}
