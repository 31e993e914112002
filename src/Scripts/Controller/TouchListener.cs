/*
 * Turns UI pointer presses into OnTouchDown and OnTouchUp callbacks. It also keeps a flag that is
 * true between a press and its release.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TouchListener : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    bool onTouched;
    public System.Action OnTouchDown;
    public System.Action OnTouchUp;

    public void OnPointerDown(PointerEventData eventData)
    {
        // The flag is set before the callback runs, so handlers already see OnTouched as true.
        onTouched = true;
        if (OnTouchDown != null)
        {
            OnTouchDown();
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        onTouched = false;
        if (OnTouchUp != null)
        {
            OnTouchUp();
        }
    }

    public bool OnTouched
    {
        get
        {
            return onTouched;
        }
    }
}
