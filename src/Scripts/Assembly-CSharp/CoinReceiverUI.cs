/*
 * Plays a coin-reward popup. Receive shows "+N" (50 gives "+50"), scales the label up and bursts
 * each coin out. After 0.7 seconds it flies the coins off and fades out.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;

public class CoinReceiverUI : UIComponent
{
    public TextMeshProUGUI text;
    public CoinReceiverCoin[] coins;

    public override void Reset()
    {
    }

    public void Receive(int coin)
    {
        text.text = "+"+coin;
        Fade(1f, 0.2f, 0f);
        text.GetComponent<RectTransform>().DOScale(0f, 0f);
        text.GetComponent<RectTransform>().DOScale(1f, 0.5f).SetEase(Ease.OutBack);
        // The balance is credited immediately, before any animation, so the credit does not wait
        // for the popup to finish.
        GameController.Instance.Coin += coin;
        foreach (var item in coins)
        {
            item.Show();
        }
        DelayedCaller.DelayedCall(0.7f, ()=> 
        {
            foreach (var item in coins)
            {
                item.Fly();
            }
            text.GetComponent<RectTransform>().DOScale(0f, 0.5f).SetEase(Ease.InSine);
            Fade(0f, 0.5f, 0f);
        }, false, true);
    }
}
