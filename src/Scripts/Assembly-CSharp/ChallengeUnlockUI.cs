/*
 * Pops up an unlock notice. Show activates it, fades it in, drops the holder from y=600 to y=100
 * and plays the unlock sound. The OK button hides it and keeps input blocked for 0.5 seconds while
 * it slides back up.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ChallengeUnlockUI : UIComponent
{
    public GameObject holder;
    public UIButton okButton;

    void Start()
    {
        okButton.OnButtonClicked = () =>
        {
            GameController.Instance.ui.Block();
            Hide();
            DelayedCaller.DelayedCall(0.5f, GameController.Instance.ui.DisBlock);
        };
    }

    public override void Reset()
    {
    }

    public override void Show()
    {
        gameObject.SetActive(true);
        Fade(1f, 0.25f, 0);
        // Reset to 600 on every Show so the drop replays from the same start.
        holder.transform.localPosition = new Vector2(0, 600);
        holder.transform.DOLocalMoveY(100, 0.5f).SetEase(Ease.OutBack);
        GameController.Instance.soundManager.PlaySound("Unlock", 1f, 1f, false);
    }

    public override void Hide()
    {
        Fade(0f, 0.25f, 0.25f);
        holder.transform.DOLocalMoveY(600, 0.5f).SetEase(Ease.InBack);
    }
}
