/*
 * Offers a continue after a game ends: a rewarded-ad button when a video is available, a gold
 * button otherwise, and a countdown that gives up on its own. Show picks the button, pops it in
 * and, 0.2 s later, starts the PlayCount coroutine. The click handlers and Hide stop that
 * coroutine through its stored handle. Every choice reaches the rest of the game only as a
 * Messenger broadcast sent 0.5 s after the click.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

public class ContinueUI : UIComponent
{
    public const string ON_CONTINUE_CLOSE_CLICKED = "OnContinueCloseClicked";
    public ContinueButton continueButton;
    public ContinueButton goldContinueBtn;
    public UIButton closeButton;
    /// <summary>
    /// Handle of the running countdown. It is set by the delayed call in Show and read by every
    /// StopCoroutine in this class.
    /// </summary>
    private Coroutine coroutine;

    // Start is called before the first frame update
    void Start()
    {
        closeButton.OnButtonClicked = () => {
			TalkingDataEvent.UpLoadTDEvent("continue_close", "Event");
            // Stopping the countdown first keeps it from broadcasting the close message a second
            // time when it runs out.
            StopCoroutine(coroutine);
            DelayedCaller.DelayedCall(0.5f, () => {
				Messenger.Broadcast(ON_CONTINUE_CLOSE_CLICKED);
            });
        };

        continueButton.OnButtonClicked = () => {
			TalkingDataEvent.UpLoadTDEvent("continue_ad", "Event");
            GameController.Instance.ui.Block();
			StopCoroutine(coroutine);
            DelayedCaller.DelayedCall(0.5f, () => {
				Messenger.Broadcast("DoContinueGame");
			});
        };

        goldContinueBtn.OnButtonClicked = () => {
			TalkingDataEvent.UpLoadTDEvent("continue_coin", "Event");
            GameController.Instance.ui.Block();
			StopCoroutine(coroutine);
            DelayedCaller.DelayedCall(0.5f, () => {
				Messenger.Broadcast("DoGoldContinueGame");
			});
        };
    }

    public override void Show()
    {
        Fade(1f, 0.2f, 0f);
        closeButton.transform.localScale = Vector3.zero;

        if(GameController.Instance.adsManager.GetRewardedVideoAvailable())
        {
            goldContinueBtn.gameObject.SetActive(false);
            continueButton.gameObject.SetActive(true);

            // The label starts at 10, but the countdown's first tick replaces it with 8.
            continueButton.count.text = "10";
            continueButton.transform.localScale = Vector3.zero;

            continueButton.transform.DOScale(1, 0.5f).SetEase(Ease.OutBack);
            DelayedCaller.DelayedCall(0.2f, () => {
                coroutine = StartCoroutine(PlayCount(1));
            });
        }
        else
        {
            continueButton.gameObject.SetActive(false);
            goldContinueBtn.gameObject.SetActive(true);

            goldContinueBtn.count.text = "10";
            goldContinueBtn.transform.localScale = Vector3.zero;

            goldContinueBtn.transform.DOScale(1, 0.5f).SetEase(Ease.OutBack);
            DelayedCaller.DelayedCall(0.2f, () => {
                coroutine = StartCoroutine(PlayCount(2));
            });
        }

    }

    /// <summary>
    /// An index of 1 drives the ad button and any other value drives the gold button. It counts
    /// from 8 down to 1 in one-second steps, so about 8.2 s after Show the close message goes out
    /// just as if the close button had been pressed.
    /// </summary>
    IEnumerator PlayCount(int index)
    {
        var count = 8;
        while(count > 0)
        {
            if(index == 1)
                continueButton.ShowCount(count);
            else
                goldContinueBtn.ShowCount(count);

            // The close button, set to zero scale in Show, appears only on the first tick.
            if(count == 8)
            {
                closeButton.transform.DOScale(1, 0.5f).SetEase(Ease.OutBack);

            }

            yield return new WaitForSeconds(1f);
            count -= 1;
        }

		Messenger.Broadcast(ON_CONTINUE_CLOSE_CLICKED);
    }

    public override void Hide()
    {
        Fade(0f, 0.3f, 0f);
        StopCoroutine(coroutine);
        continueButton.transform.DOScale(0, 0.3f).SetEase(Ease.InBack);
        goldContinueBtn.transform.DOScale(0, 0.3f).SetEase(Ease.InBack);

        closeButton.transform.DOScale(0, 0.3f).SetEase(Ease.InBack);
    }

    public override void Reset()
    {

    }
}
