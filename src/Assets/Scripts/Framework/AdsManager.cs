/*
 * Routes ad requests from game code to the platform ad layer and turns its results into game-side
 * callbacks. Rewarded videos, interstitials and banners go through the static UnityHelper bridge,
 * while ShowVideo and part of HideBanner go to the assigned AdsMediator. Start hooks UnityHelper's
 * success and failure events, and each handler resumes the game through GameControllerBase before
 * invoking OnAdsSucceed or OnAdsFailed. That resume pairs with the pause ShowRewardedVideo applies
 * for adsVideo.
 */
using UnityEngine;
using System;

/// <summary>
/// 광고 매니저
/// </summary>
public class AdsManager : MonoBehaviour
{
    public enum VideoType
    {
        freeGift,
        adsVideo,
    }
    public const string DO_SHOW_ADS = "DoShowAds";
    public const string DO_SHOW_BANNER = "DoShowBanner";
    public const string DO_HIDE_BANNER = "DoHideBanner";
    public const string ON_ADS_SUCCEED = "OnAdsSucceed";
    public const string ON_ADS_FAILED = "OnAdsFailed";
    
    public AdsMediator adsMediator;

    /// <summary>
    /// Callbacks set by callers; assigning with = replaces any earlier one, and each runs only
    /// after the game has been resumed.
    /// </summary>
    public Action OnAdsSucceed;
    public Action OnAdsFailed;

    void Start()
    {
        UnityHelper.OnAdsSucceed += UnityHelper_OnAdsSucceed;
        UnityHelper.OnAdsFailed += UnityHelper_OnAdsFailed;
    }

    private void UnityHelper_OnAdsSucceed()
    {
        GameControllerBase.Instance.Resume();
        OnAdsSucceed?.Invoke();
    }

    private void UnityHelper_OnAdsFailed()
    {
        GameControllerBase.Instance.Resume();
        OnAdsFailed?.Invoke();
    }

    public void ShowVideo()
    {
        Debug.Log("[ADSManager] Show video.");
        adsMediator.ShowVideo();
    }

    public void ShowRewardedVideo(VideoType type)
    {
        Debug.Log("[ADSManager] Show rewarded video.");
        // Only adsVideo pauses the game; a freeGift video plays without pausing, yet either
        // outcome still calls Resume.
        if (type==VideoType.adsVideo)
        {
            GameControllerBase.Instance.Pause();
        }
        UnityHelper.Unity_PlayVideoAD(type);
    }
    /// <summary>
    /// 광고비디오 준비됐는지 확인 
    /// </summary>
    /// <returns>The rewarded video available.</returns>
    public bool GetRewardedVideoAvailable()
    {
        // Reports UnityHelper's readiness flag; the mediator is not consulted.
        return UnityHelper.AdVdioSwitch;
    }


    public void ShowInterstitial()
    {
        UnityHelper.Unity_PopAD();
    }

    public void ShowBanner()
    {
        Debug.Log("[ADSManager] Show banner.");
        UnityHelper.Unity_BannerAD();
    }

    public void HideBanner()
    {
        Debug.Log("[ADSManager] Hide banner.");
        adsMediator.HideBanner();
        UnityHelper.Unity_CloseBannerAD();
    }
    /// <summary>
    /// 배너 광파 종료시 호출
    /// </summary>
    public void DestroyBanner()
    {
        Debug.Log("[ADSManager] Hide banner.");
        UnityHelper.Unity_CloseBannerAD();
    }

    public void OpenDebugMode()
    {
        Debug.Log("[ADSManager] Open debug mode.");
        UnityHelper.Unity_CloseBannerAD();
    }
}
