/*
 * Continue button whose label pulses and bobs, and which forwards clicks from its UIButton to
 * OnButtonClicked. On each countdown tick, ShowCount pops the counter in from zero scale and plays
 * a "Count" sound.
 */
using DG.Tweening;
using UnityEngine;

public class ContinueButton : MonoBehaviour
{
    public TMPro.TextMeshProUGUI count;
    public TMPro.TextMeshProUGUI text;
    public UIButton uiButton;
    public System.Action OnButtonClicked;

    void Awake()
    {
        text.transform.DOScale(1.05f, 0.5f).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
        text.transform.DOLocalMoveY(-20f, 0.2f).SetRelative().SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
        uiButton.OnButtonClicked = () => {
            // The check lets the button be clicked before an owner has assigned a handler.
            if(OnButtonClicked != null)
                OnButtonClicked();
        };
    }

    public void ShowCount(int num)
    {
        count.transform.localScale = Vector3.zero;
        count.text = num.ToString();
        count.transform.DOScale(1, 0.2f).SetEase(Ease.OutSine);
        GameController.Instance.soundManager.PlaySound("Count");
    }
}
