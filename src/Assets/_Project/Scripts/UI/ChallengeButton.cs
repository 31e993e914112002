/*
 * Challenge-mode button that shows cleared/total challenges and switches between a locked and an
 * unlocked look on each physics step. Lock and Unlock return early when already in that state, so
 * tweens restart only on a real change. Start calls Lock because isLocked begins false.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ChallengeButton : UIButton
{
    public TMPro.TextMeshProUGUI text;
    public Image bar;
    public Image black;
    public Image lockIcon;
    private bool isLocked;
    // Start is called before the first frame update
    void Start()
    {
        Lock();
    }

    void FixedUpdate()
    {
        text.text = GameController.Instance.Data.challengeCleared + "/" + GameController.Instance.challengeData.items.Length;
        if(GameController.Instance.Data.challengeUnlocked)
            Unlock();
        else
            Lock();
    }

    void Lock()
    {
        if(isLocked) return;

        isLocked = true;

        black.gameObject.SetActive(true);
        lockIcon.gameObject.SetActive(true);
        Enabled = false;
        // The looping bar tween from Unlock is killed before the bar snaps back to 0; otherwise it
        // would keep moving.
        DOTween.Kill(bar.GetComponent<RectTransform>());
        bar.GetComponent<RectTransform>().DOAnchorPosX(0, 0);
    }

    void Unlock()
    {
        if(!isLocked) return;

        isLocked = false;

        black.gameObject.SetActive(false);
        lockIcon.gameObject.SetActive(false);
        Enabled = true;
        bar.GetComponent<RectTransform>().DOAnchorPosX(-30, 0);
        bar.GetComponent<RectTransform>().DOAnchorPosX(30, 1).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
    }
}
