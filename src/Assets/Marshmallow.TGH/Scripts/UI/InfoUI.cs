/*
 * Info panel that slides down from above and links to three web pages. The link buttons open their
 * URL 0.5 s after the click. The close button is wired to Hide only when Reset runs, not in Start.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class InfoUI : UIComponent
{
    [Header("Components")]
    public Transform holder;
    public UIButton closeButton;
    public UIButton privacyButton;
    public UIButton termsButton;
    public UIButton adButton;
    public UIButton signinButton;
    public UIButton signoutButton;

    [Header("Link")]
    public string privacyLink = "http://games.example/en/PrivacyPolicy.html";
    public string termsLink = "http://games.example/en/TermsOfService.html";
    public string adLink = "http://games.example/en/AdvertisingChoices.html";

    // Start is called before the first frame update
    private void Start() {
        privacyButton.OnButtonClicked =  () => {
            DelayedCaller.DelayedCall(0.5f, () => {
                Application.OpenURL(privacyLink);
            });
        };
        termsButton.OnButtonClicked = () => {
            DelayedCaller.DelayedCall(0.5f, () => {
                Application.OpenURL(termsLink);
            });
        };
        adButton.OnButtonClicked = () => {
            DelayedCaller.DelayedCall(0.5f, () => {
                Application.OpenURL(adLink);
            });
        };
    }

    public override void Reset()
    {
        closeButton.OnButtonClicked = Hide;
    }

    public override void Show ()
	{
        gameObject.SetActive(true);
		Fade(1f, 0.25f);

        // The panel starts 600 units above its rest position and drops into place with an
        // overshoot; Hide sends it back to 600.
        holder.transform.localPosition = new Vector2(0, 600);
        holder.transform.DOLocalMoveY(0, 0.5f).SetEase(Ease.OutBack);
	}

	public override void Hide()
	{
		Fade(0f, 0.25f, 0.25f);
        holder.transform.DOLocalMoveY(600, 0.5f).SetEase(Ease.InBack);
	}
}
