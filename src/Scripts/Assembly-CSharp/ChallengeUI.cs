/*
 * Slides the challenge panel in from the right and out again. Show snaps holder to x=1080 and
 * eases it to 0. It fills the stage counter and previews the next challenge's starting level with
 * the current skin. Hide reverses the slide and brings back the home UI. The back button keeps
 * input blocked for the 0.5 seconds the slide takes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ChallengeUI : UIComponent
{

    public ChallengeItemHolder challengeItemHolder;
    public SnakeDisplayer snakeDisplayer;
    public UIButton backButton;
    public RectTransform holder;
    public TMPro.TextMeshProUGUI stageText;

    void Awake()
    {
        backButton.OnButtonClicked = () =>
        {
            GameController.Instance.ui.Block();
            Hide();
            DelayedCaller.DelayedCall(0.5f, () =>
            {
                GameController.Instance.ui.DisBlock();
            }, false);
        };
        // Zero duration snaps the panel off-screen at once, so it starts hidden.
        holder.DOAnchorPosX(1080, 0);
    }

    void Start()
    {
        challengeItemHolder.Initialize(GameController.Instance.challengeData);
    }

    public override void Reset()
    {
    }

    public override void Show()
    {
        GameController.Instance.ui.challengeIconUI.Show();
        challengeItemHolder.Refresh();
        holder.DOAnchorPosX(1080, 0);
        holder.DOAnchorPosX(0, 0.5f).SetEase(Ease.OutBack);
        Fade(1f, 0.2f, 0);
        // Shows cleared over total, e.g. 3 cleared of 10 gives "3/10".
        stageText.text = GameController.Instance.Data.challengeCleared+"/"+GameController.Instance.challengeData.items.Length;
        // challengeCleared doubles as the index of the next challenge, so it must be below
        // items.Length here.
        snakeDisplayer.Setup(GameController.Instance.challengeData.items[GameController.Instance.Data.challengeCleared].startLevel, GameController.Instance.CurrentSkinData);
    }

    public override void Hide()
    {
        GameController.Instance.ui.challengeIconUI.Hide();
        holder.DOAnchorPosX(1080, 0.5f).SetEase(Ease.InBack);
        DelayedCaller.DelayedCall(0.25f, () =>
        {
            Fade(0f, 0.25f, 0f);
        });
        // The home UI is shown at once while this panel is still sliding out.
        GameController.Instance.ui.homeUI.Show();
    }
}
