using DG.Tweening;
using Studio.UIToolkit.Library.Components;
using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public abstract class UIComponent : MonoBehaviour
{
    Tween fadeTween;

    CanvasGroup Group
    {
        get { return GetComponent<CanvasGroup>(); }
    }

    // alpha 0 also stops the clicks
    public float Alpha
    {
        get { return Group.alpha; }
        set
        {
            Group.alpha = value;
            Group.blocksRaycasts = value > 0;
            Group.interactable = value > 0;
        }
    }

    public bool Visible
    {
        get { return Alpha > 0; }
    }

    public float X
    {
        get { return transform.localPosition.x; }
        set { transform.SetLocalX(value); }
    }

    // a new fade replaces the one still running
    public Tween Fade(float alpha, float duration, float delay = 0)
    {
        if (fadeTween != null) fadeTween.Kill();
        fadeTween = DOTween.To(() => Alpha, x => Alpha = x, alpha, duration).SetDelay(delay);
        return fadeTween;
    }

    internal void HideAtOnce()
    {
        if (fadeTween != null) fadeTween.Kill();
        Alpha = 0;
    }

    public abstract void Reset();

    public virtual void Show()
    {
        Fade(1, 0.3f);
    }

    public virtual void Hide()
    {
        Fade(0, 0.3f);
    }
}
