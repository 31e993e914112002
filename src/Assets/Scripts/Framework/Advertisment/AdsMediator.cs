/*
 * Abstract contract for an ad provider component: subclasses implement showing videos,
 * interstitials and banners and raise OnAdsSucceed or OnAdsFailed, and AdsManager calls ShowVideo
 * and HideBanner through it.
 */
using System;
using UnityEngine;


public abstract class AdsMediator : MonoBehaviour
{
    public abstract void Initialize();
    public abstract void ShowVideo();
    public abstract void ShowRewardedVideo();
    public abstract bool GetRewardedVideoAvailable();
    public abstract void ShowInterstitials();
    public abstract void ShowBanner();
    public abstract void HideBanner();
    public abstract void DestroyBanner();

    public abstract void OpenDebugMode();

    public abstract event EventHandler OnAdsSucceed;
    public abstract event EventHandler OnAdsFailed;
}
