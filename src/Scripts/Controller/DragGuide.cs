using DG.Tweening;
using UnityEngine;

public class DragGuide : MonoBehaviour
{
    public Transform hand;

    public void Show()
    {
        gameObject.SetActive(true);
        DOTween.Kill(hand);
        hand.localPosition = new Vector3(-150f, 0f, 0f);
        hand.DOLocalMoveX(150f, 0.8f).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
    }

    public void Hide()
    {
        DOTween.Kill(hand);
        gameObject.SetActive(false);
    }
}
