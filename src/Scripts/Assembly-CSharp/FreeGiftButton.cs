/*
 * Runs the free-gift button's cooldown. The claim time is saved as a string in player data and
 * parsed back every physics step. giftCount picks the cooldown added to that time. The gap to
 * UnbiasedTime's clock decides whether the gift, a countdown or a rewarded-video button shows.
 * GetGift starts a new cooldown and pays balanceData.freeGiftCoin when the coin particles land.
 * The UnityHelper.OnCanGetGift event restarts the cooldown and pays adRewardCoin the same way.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class FreeGiftButton : MonoBehaviour
{
    public UIButton uiButton;
    public Button OffButton;
    public Image OnGift;
    public Image OffGift;
    public TextMeshProUGUI timeText;
    public ParticleSystem coinEmitter;
    TimeSpan timeSpan;
    public Button videoRewardBtn;

    /// <summary>
    /// Seconds spent in the countdown since the last claim; the video button may appear once this
    /// passes 30.
    /// </summary>
    float timer=0;

    void Awake()
    {
        coinEmitter.EnableEmission(false);
        uiButton.OnButtonClicked = () => {

            TalkingDataEvent.UpLoadTDEvent("coinbox", "Event");

            GetGift();
        };
        videoRewardBtn.onClick.AddListener(PlayAdsGift);
    }

    void Start()
    {
        UnityHelper.OnCanGetGift += CanGetGiftSetTime;
        UnityHelper.OnCantGetGift += CantGetGift;
    }

    void FixedUpdate()
    {
        // For giftCount 0 to 2, CurrentTimeSpan overwrites this value on the next line.
        timeSpan =  Utilities.ToDateTime(GameController.Instance.Data.freeGiftTime.ToString())-UnbiasedTime.Instance.Now();

        CurrentTimeSpan();
        // The gift becomes claimable once 0.5 minutes or less remain, so it opens 30 seconds
        // early.
        if(timeSpan.TotalMinutes <= 0.5)
        {
            timeText.text = string.Empty;
            OnGift.gameObject.SetActive(true);
            OffGift.gameObject.SetActive(false);
            videoRewardBtn.gameObject.SetActive(false);
            uiButton.Enabled= true;
        }
        else
        {
            timer += Time.deltaTime;
            // Only hours, minutes and seconds are shown; whole days are left out of the text.
            timeText.text = string.Format("{0:00}:{1:00}:{2:00}", timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);

            // Needs over 30 seconds of countdown and an available rewarded video; otherwise the
            // closed gift shows.
            if (timer > 30 && GameController.Instance.adsManager.GetRewardedVideoAvailable())
            {
                videoRewardBtn.gameObject.SetActive(true);
                OffGift.gameObject.SetActive(false);
                OnGift.gameObject.SetActive(false);
            }
            else
            {
                OffGift.gameObject.SetActive(true);
                videoRewardBtn.gameObject.SetActive(false);
                OnGift.gameObject.SetActive(false);
            }
           
            uiButton.Enabled = false;
        }
    }

    public void GetGift()
    {

        // giftCount goes 0 to 1, 1 to 2, then 2 back to 1, so after the first claim it alternates
        // between 1 and 2.
        if (GameController.Instance.Data.giftCount < 2)
        {
            GameController.Instance.Data.giftCount++;
        }
        else
        {
            
            GameController.Instance.Data.giftCount = 1;
        }

        // A claim now with giftCount 1 or 2 gives a target of now plus 5 minutes, so with the
        // 0.5-minute threshold the gift reopens after 4.5 minutes.
        GameController.Instance.Data.freeGiftTime = UnbiasedTime.Instance.Now().ToString();

        OnGift.gameObject.SetActive(false);
        OffGift.gameObject.SetActive(true);
        timer = 0;
        coinEmitter.EnableEmission(true);
        coinEmitter.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        // Coins are credited and saved only when the 0.7-second move completes.
        coinEmitter.transform.DOLocalMove(new Vector3(69f, 1431, -10), 0.7f).SetEase(Ease.InSine).OnComplete(()=> 
        {
            coinEmitter.EnableEmission(false);
            GameController.Instance.Coin += GameController.Instance.balanceData.freeGiftCoin;
            GameController.Instance.dataManager.SavePlayerData();
        });
    }

    TimeSpan CurrentTimeSpan()
    {
        // A count of 0 adds no delay and 1 or 2 add 5 minutes. Any other value keeps the timeSpan
        // set before the call.
        switch (GameController.Instance.Data.giftCount)
        {
            case 0:
                timeSpan = Utilities.ToDateTime(GameController.Instance.Data.freeGiftTime.ToString()) - UnbiasedTime.Instance.Now();
                break;
            case 1:
                timeSpan = Utilities.ToDateTime(GameController.Instance.Data.freeGiftTime.ToString()).AddMinutes(5) - UnbiasedTime.Instance.Now();
                break;
            case 2:
                timeSpan = Utilities.ToDateTime(GameController.Instance.Data.freeGiftTime.ToString()).AddMinutes(5) - UnbiasedTime.Instance.Now();
                break;
            default:
                break;
        }
        return timeSpan;
    }

    void PlayAdsGift()
    {
        TalkingDataEvent.UpLoadTDEvent("coinbox_ad", "Event");

        GameController.Instance.adsManager.ShowRewardedVideo(AdsManager.VideoType.freeGift);
    }

    void CanGetGiftSetTime()
    {
        // Ignored while the button is inactive in the hierarchy, so no reward is paid then.
        if (!gameObject.activeInHierarchy) return;

        // Restarts the cooldown from now without changing giftCount or timer.
        GameController.Instance.Data.freeGiftTime = UnbiasedTime.Instance.Now().ToString();

        coinEmitter.EnableEmission(true);
        coinEmitter.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        coinEmitter.transform.DOLocalMove(new Vector3(69f, 1431, -10), 0.7f).SetEase(Ease.InSine).OnComplete(() =>
        {
            coinEmitter.EnableEmission(false);
            GameController.Instance.Coin += GameController.Instance.balanceData.adRewardCoin;
            GameController.Instance.dataManager.SavePlayerData();
        });
    }

    void CantGetGift()
    {
    }
}
