/*
 * Makes three red arrows chase: each fades to zero and back over 0.3 s forever, arrow3 first, then
 * arrow2 0.1 s later and arrow1 0.2 s later.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SpecialButton : UIButton
{
    public Image redArrow1;

    public Image redArrow2;

    public Image redArrow3;

    void Start()
    {
        redArrow3.DOFade(0, 0.3f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        redArrow2.DOFade(0, 0.3f).SetDelay(0.1f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        redArrow1.DOFade(0, 0.3f).SetDelay(0.2f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
    }
}
