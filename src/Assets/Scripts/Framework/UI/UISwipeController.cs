using DG.Tweening;
using Studio.UIToolkit.Library.Components;
using UnityEngine;
using UnityEngine.EventSystems;

// Slides its own transform (the parent of the pages, page i at local x = i * 960) so that the current page is shown.
public class UISwipeController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    const float PageWidth = 960f;
    const float SwipeDistance = 100f;

    public int pageCount = 4;
    public bool Active;

    bool pressed;
    float pressX;

    public int CurrentPage { get; private set; }

    public void SetCurrentPage(int page)
    {
        DOTween.Kill(transform);
        CurrentPage = page;
        transform.SetLocalX(-page * PageWidth);
    }

    public void MoveToPage(int page)
    {
        DOTween.Kill(transform);
        CurrentPage = page;
        transform.DOLocalMoveX(-page * PageWidth, 0.3f).SetEase(Ease.OutSine);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!Active) return;
        DOTween.Kill(transform);
        pressed = true;
        pressX = eventData.position.x;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (!pressed) return;
        pressed = false;
        float distance = eventData.position.x - pressX;
        int page = CurrentPage;
        if (distance < -SwipeDistance) page++;
        if (distance > SwipeDistance) page--;
        MoveToPage(Mathf.Clamp(page, 0, pageCount - 1));
    }

    void Update()
    {
        if (pressed && Active) transform.SetLocalX(-CurrentPage * PageWidth + Input.mousePosition.x - pressX);
    }
}
