using System;

// the ads of the publisher's SDK, reached through UnityHelper
public class UnityHelperAdsMediator : AdsMediator
{
    public override event EventHandler OnAdsSucceed;
    public override event EventHandler OnAdsFailed;

    public override void Initialize() { UnityHelper.Unity_GetVideoAD(); }
    public override void ShowVideo() { UnityHelper.Unity_PlayVideoAD(AdsManager.VideoType.adsVideo); }
    public override void ShowRewardedVideo() { UnityHelper.Unity_PlayVideoAD(AdsManager.VideoType.adsVideo); }
    public override bool GetRewardedVideoAvailable() { return UnityHelper.AdVdioSwitch; }
    public override void ShowInterstitials() { UnityHelper.Unity_PopAD(); }
    public override void ShowBanner() { UnityHelper.Unity_BannerAD(); }
    public override void HideBanner() { UnityHelper.Unity_CloseBannerAD(); }
    public override void DestroyBanner() { UnityHelper.Unity_CloseBannerAD(); }
    public override void OpenDebugMode() { UnityHelper.Unity_POPADDebug(); }
}
