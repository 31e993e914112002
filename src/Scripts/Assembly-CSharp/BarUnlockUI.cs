using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BarUnlockUI : UIComponent
{
    public GameObject holder;
    public Image bar;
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

    public void Show(BarData barData)
    {
        bar.sprite = barData.sprite;
        Show();
    }

    public override void Show()
    {
        base.Show();
        holder.transform.localPosition = new Vector2(0, 600);
        holder.transform.DOLocalMoveY(100, 0.5f).SetEase(Ease.OutBack);
        GameController.Instance.soundManager.PlaySound("Unlock", 1f, 1f, false);
    }

    public override void Hide()
    {
        base.Hide();
        holder.transform.DOLocalMoveY(600, 0.5f).SetEase(Ease.InBack);
    }
}
