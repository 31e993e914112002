/*
 * Makes the title's eyes blink. Two repeating calls 0.2 s apart each run Blink every 2.3 s, giving
 * a double blink. In each blink an eye's Y scale closes in 0.1 s and reopens over the next 0.1 s.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class Title : MonoBehaviour
{
    public Image leftEye;
    public Image rightEye;

    void Awake()
    {
        InvokeRepeating("Blink", 0.1f, 2.3f);
        InvokeRepeating("Blink", 0.3f, 2.3f);
    }

    void Blink()
    {
        leftEye.transform.DOScaleY(0, 0.1f).SetEase(Ease.InSine);
        leftEye.transform.DOScaleY(1, 0.1f).SetDelay(0.1f).SetEase(Ease.OutSine);
        rightEye.transform.DOScaleY(0, 0.1f).SetEase(Ease.InSine);
        rightEye.transform.DOScaleY(1, 0.1f).SetDelay(0.1f).SetEase(Ease.OutSine);
    }
}
