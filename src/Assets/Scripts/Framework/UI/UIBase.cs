using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public class UIBase : MonoBehaviour
{
    public Fader fader;

    CanvasGroup Group
    {
        get { return GetComponent<CanvasGroup>(); }
    }

    // all UI clicks stopped
    public void Block()
    {
        Group.blocksRaycasts = false;
    }

    public void DisBlock()
    {
        Group.blocksRaycasts = true;
    }

    public virtual void Reset()
    {
        foreach (UIComponent component in Components()) component.Reset();
    }

    public void HideAll()
    {
        foreach (UIComponent component in Components()) component.HideAtOnce();
    }

    UIComponent[] Components()
    {
        return GetComponentsInChildren<UIComponent>(true);
    }
}
