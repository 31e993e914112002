using DG.Tweening;
using UnityEngine;

public class GameCamera : MonoBehaviour
{
    private Vector3 initialPosition;

    void Awake()
    {
        initialPosition = transform.localPosition;
    }

    public void Shake()
    {
        DOTween.Kill(transform);
        transform.localPosition = initialPosition;
        transform.DOLocalMove(initialPosition + new Vector3(0.15f, 0.1f, 0f), 0.04f).SetEase(Ease.InOutSine).SetLoops(6, LoopType.Yoyo);
    }
}
