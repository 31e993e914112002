/*
 * Drives a looping pointer hint on a button. StartAnimation snaps the hand and image to their
 * start values, then runs endless tweens that flash the text, slide the hand and pulse the image.
 * StopAnimation kills those tweens and puts the resting state back.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;

public class QuickHand : MonoBehaviour
{
    public Image image;
    public Image hand;
    public TextMeshProUGUI text;
    public Button button;
    Tweener textTween;
    Tweener handTween;
    Tweener imageTween;
    private void Start()
    {
        // Starts every instance in the stopped, resting state.
        StopAnimation();
    }

    public void StartAnimation()
    {
        textTween = text.DOColor(Color.white, 0.1f).SetLoops(-1, LoopType.Yoyo);
        hand.gameObject.SetActive(true);
        // A zero-duration tween snaps the hand to its start position. Each loop of the next tween
        // then slides it from -110 to -90 and jumps back.
        hand.GetComponent<RectTransform>().DOAnchorPosX(-110, 0, false);
        handTween = hand.GetComponent<RectTransform>().DOAnchorPosX(-90, 0.3f, false).SetEase(Ease.Linear).SetLoops(-1, LoopType.Restart);
        
        // Snaps the image to 1.1 so each 0.3 s loop grows it from 1.1 to 1.3 and restarts.
        image.transform.DOScale(1.1f, 0);
        imageTween = image.transform.DOScale(1.3f, 0.3f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Restart);
    }

    public void StopAnimation()
    {
        // Each tween is null until StartAnimation has run, so the checks let this run from Start.
        if (textTween != null)
        {
            textTween.Kill();
        }
        if (handTween != null)
        {
            handTween.Kill();
        }
        if (imageTween != null)
        {
            imageTween.Kill();
        }
        hand.gameObject.SetActive(false);
        text.color = Utilities.ToColor("#80B7F7FF");
        image.transform.DOScale(1.2f, 0);
    }
}
