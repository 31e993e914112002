using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class UIButton : MonoBehaviour, IPointerClickHandler
{
    public Action OnButtonClicked;

    bool disabled;

    // a disabled button ignores clicks and is shown half transparent
    public bool Enabled
    {
        get { return !disabled; }
        set
        {
            disabled = !value;
            CanvasGroup group = GetComponent<CanvasGroup>();
            if (group == null) group = gameObject.AddComponent<CanvasGroup>();
            group.alpha = value ? 1f : 0.5f;
            group.interactable = value;
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (disabled) return;
        if (GameControllerBase.Instance.soundManager != null) GameControllerBase.Instance.soundManager.PlaySound("Click");
        if (OnButtonClicked != null) OnButtonClicked();
    }
}
