/*
 * Popup for entering a redeem code. It sends the code to UnityHelper behind a loading screen and
 * fades out on close.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RedeemCodeUI : UIComponent
{
    private System.DateTime hiddenTime;
    public Button redeemBtn;
    public UIButton closeBtn;
    public InputField inputText;
    public GameObject holder;

    private void Start()
    {
        // The loading screen is shown before the conversion call, and the input is cleared after
        // it.
        redeemBtn.onClick.AddListener(() =>
        {
            GameController.Instance.ui.loadingScreenUI.Show();
            UnityHelper.Unity_ConvertCode(inputText.text);
            inputText.text = string.Empty;
        });
        closeBtn.OnButtonClicked = () =>
        {
            // Hide runs 0.03 s after the click.
            DelayedCaller.DelayedCall(0.03f, () =>
            {
                Hide();
            });
        };
    }

    public override void Reset()
    {
        Alpha = 0;
        hiddenTime = UnbiasedTime.Instance.Now();
    }

    public override void Show()
    {
        Alpha = 1;
    }

    public override void Hide()
    {
        // Show sets alpha to 1 at once, but hiding goes through Fade.
        Fade(0, 0.25f, 0.25f);
        hiddenTime = UnbiasedTime.Instance.Now();
    }
}
