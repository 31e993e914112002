/*
 * Daily reward panel with five reward slots, a close button and an optional rewarded-ad bonus.
 * Awake fills the slot numbers and coin amounts from balance data, keeps the ad button shown only
 * while a video is available, and wires the ad flow; Reset wires the close button. The owner sets
 * Active to the current day index and can call PlayCoinAnimation for a slot. Results come back
 * through OnCloseClicked and OnAdsRewarded.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DailyRewardUI : UIComponent
{
    public Transform holder;
    public UIButton closeButton;
    public ParticleSystem coinEmitter;
    public UITextButton adsButton;
    public RewardItem[] rewardItems;
    public Action OnCloseClicked;
    public Action OnAdsRewarded;

    public override void Reset()
    {
        closeButton.OnButtonClicked = () => {
            closeButton.Enabled = false;
            if(OnCloseClicked != null)
                OnCloseClicked();
            
            Hide();
        };
    }
    void Awake()
    {
        rewardItems[0].Number = 1;
        rewardItems[1].Number = 2;
        rewardItems[2].Number = 3;
        rewardItems[3].Number = 4;
        rewardItems[4].Number = 5;

        rewardItems[0].Reward = GameController.Instance.balanceData.dailyRewardsCoin[0];
        rewardItems[1].Reward = GameController.Instance.balanceData.dailyRewardsCoin[1];
        rewardItems[2].Reward = GameController.Instance.balanceData.dailyRewardsCoin[2];
        rewardItems[3].Reward = GameController.Instance.balanceData.dailyRewardsCoin[3];

        coinEmitter.EnableEmission(false);

        // Shows the ad button only when a rewarded video is available, and skips the check while
        // the panel is not visible.
        DelayedCaller.DelayedCall(0.05f, ()=> {
            if(!Visible) return;
            adsButton.gameObject.SetActive(GameController.Instance.adsManager.GetRewardedVideoAvailable());
        }, true, true);
        adsButton.text.text = "+" + GameController.Instance.balanceData.dailyRewardAdCoin;

        adsButton.OnButtonClicked = () => {
            // Availability is checked again at click time, since it may have changed after the
            // last periodic check.
            if(!GameController.Instance.adsManager.GetRewardedVideoAvailable()) return;

            adsButton.Enabled = false;
            adsButton.gameObject.SetActive(false);

            GameController.Instance.ui.Block();
            // Both callbacks call DisBlock, but only success pays out through OnAdsRewarded and
            // closes the panel.
            GameController.Instance.adsManager.OnAdsSucceed = () => {
                GameController.Instance.ui.DisBlock();

                if(OnAdsRewarded != null)
                    OnAdsRewarded();

                Hide();
            };
            GameController.Instance.adsManager.OnAdsFailed = () => {
                GameController.Instance.ui.DisBlock();
            };

            // The video is requested 0.5 s after the click, once both callbacks are in place.
            DelayedCaller.DelayedCall(0.5f, () => {
                GameController.Instance.adsManager.ShowRewardedVideo(AdsManager.VideoType.adsVideo);
            });

        };
    }

	/// <summary>
	/// Write-only; the value is the index of today's slot. Earlier slots show as received and
	/// dimmed, today's as received and highlighted, and later ones as not received; only the next
	/// slot shows its countdown. For a value of 2, slots 0 and 1 are received and dim, slot 2 is
	/// received and bright, slot 3 shows the timer and slot 4 is plain.
	/// </summary>
	public int Active {
        set {
            for(var i=0; i<5; i++)
            {
                // Each slot's countdown starts from this moment, so the timer on the next slot
                // reads about 24 hours right after Active is set.
                rewardItems[i].dateTime = UnbiasedTime.Instance.Now();
                rewardItems[i].Received = GameController.Instance.Data.dailyRewarded[i] != string.Empty;
                if(i < value){
                    rewardItems[i].Received = true;
                    rewardItems[i].Active = false;
                }

                if(i == value){
                    rewardItems[i].Received = true;
                    rewardItems[i].Active = true;
                }
                
                if(i > value)
                {
                    rewardItems[i].Received = false;
                    rewardItems[i].Active = false;

                    if(i == value+1)
                    {
                        rewardItems[i].ShowTime = true;
                    }
                }
            }
		}
	}

	public void PlayCoinAnimation(int itemNum)
    {
        coinEmitter.EnableEmission(true);
        // The emitter starts at the slot's position with a z of -10, then flies to a fixed local
        // point over 0.7 s, emitting only during the flight.
        coinEmitter.transform.position = new Vector3(rewardItems[itemNum].transform.position.x , rewardItems[itemNum].transform.position.y, -10);
        coinEmitter.transform.DOLocalMove(new Vector3(461, 884, -10), 0.7f).SetEase(Ease.InSine).OnComplete(()=>{
            coinEmitter.EnableEmission(false);
        });
    }

    public override void Show()
    {
        gameObject.SetActive(true);
        Fade(1f, 0.25f, 0f);

        holder.transform.localPosition = new Vector2(0, 600);
        holder.transform.DOLocalMoveY(223, 0.5f).SetEase(Ease.OutBack);
    }

    public override void Hide()
    {
        Fade(0f, 0.25f, 0.25f);
        holder.transform.DOLocalMoveY(600, 0.5f).SetEase(Ease.InBack);

    }
}
