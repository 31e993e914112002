/*
 * Animates one coin sprite in a reward burst. Start records the coin's laid-out position, Show
 * bursts it from the centre back to that spot, and Fly sends it to a fixed anchored point. Reset
 * and Show use the components cached in Start.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CoinReceiverCoin : MonoBehaviour
{
    Image image;
    Vector3 originPosition;
    RectTransform rectTransform;

    void Start()
    {
        image = GetComponent<Image>();
        rectTransform = GetComponent<RectTransform>();
        originPosition = rectTransform.localPosition;
        image.DOFade(0f, 0f);
        rectTransform.DOLocalMove(Vector3.zero, 0f);
    }

    public void Reset()
    {
        image.DOFade(0f, 0f);
    }

    public void Show()
    {
        image.DOFade(1f, 0.5f);
        rectTransform.DOLocalMove(Vector3.zero, 0f);
        // Random duration of 0.3 to 0.5 seconds and delay of 0 to 0.1 seconds scatter the coins
        // instead of moving them in lockstep.
        rectTransform.DOLocalMove(originPosition, Random.Range(0.3f, 0.5f)).SetEase(Ease.OutExpo).SetDelay(Random.Range(0f, 0.1f));
    }

    public void Fly()
    {
        rectTransform.DOAnchorPos(new Vector2(888, 1200), 0.5f).SetEase(Ease.InSine).SetDelay(Random.Range(0f, 0.2f));
    }
}
