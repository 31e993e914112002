using System;
using UnityEngine;

/// <summary>
/// SDK工厂类
/// </summary>
public class SDKFactory
{
    /// <summary>
    /// SDK类型
    /// </summary>
    public enum SDKTYPE : int
    {
        /// <summary>
        /// 平台类型 
        /// </summary>
        PLATFORMTYPE = 0,

        /// <summary>
        /// IOSGameCenter 登录 
        /// </summary>
        GAMECENTERCALL,
        
        /// <summary>
        /// IOSGameCenter 提交成绩 
        /// path:string 排行旗id
        /// </summary>
        GAMECENTERUPLOADTHESCORE,

        /// <summary>
        /// 英语国家切换中文 
        /// </summary>
        LANGUAGETYPE,

        /// <summary>
        /// 计费价格 
        /// </summary>
        BILLINGPRICE,
        
        /// <summary>
        /// IAP 
        /// path:id
        /// </summary>
        BILLING,

        /// <summary>
        /// 恢复IAP 
        /// </summary>
        RESTORE,

        /// <summary>
        /// 检测华为币余额 
        /// </summary>
        CHECKHUAWEIBILLING,

        /// <summary>
        /// 公告
        /// </summary>
        NOTICE,

        /// <summary>
        /// 公告是否显示红点
        /// </summary>
        NOTICESTATE,

        /// <summary>
        /// 中兴兑换码
        /// </summary>
        CONVERT,

        /// <summary>
        /// 探索
        /// </summary>
        PROMOTEHT,

        /// <summary>
        /// 推送
        /// </summary>
        PUSHPLAT,

        /// <summary>
        /// 弹出广告
        /// </summary>
        POPAD,

        /// <summary>
        /// Banner 
        /// </summary>
        BANNERAD,
        CLOSEBANNERAD,

        /// <summary>
        /// 视频广告 
        /// </summary>
        GETVIDEOAD,
        PLAYVIDEOAD,

        POPADDEBUG,

        /// <summary>
        /// 声音
        /// </summary>
        MUTE,

        /// <summary>
        /// 统计
        /// </summary>
        EVENT,

        /// <summary>
        /// 退出
        /// </summary>
        EXITAPP,

        /// <summary>
        /// 华为登录
        /// </summary>
        LOGIN,
        LOGINOUT,

        /// <summary>
        /// 金立分享
        /// </summary>
        SHARECIRCLE,
        /// <summary>
        /// 金立分享视频
        /// </summary>
        SHARECIRCLEVIDEO,
        /// <summary>
        /// 华为成就
        /// </summary>
        SHOWACHIEVEMENT,
        //成就增加百分比
        INCREMENTUNLOCKACHIEVEMENT,
        //成就解锁
        UNLOCKACHIEVEMENT,
        //排行榜
        SHOWLEADERBOAEDS,
        LEADERBOAEDSSCORE,
        //好友列表
        GETFRIEND,
        //添加好友
        ADDFRIEND,

        TENCENTCREATE
    }
    private static bool bIsPlugin = false;

    
    #region 构造

    private static SDKFactory Singleton = null;

    /// <summary>
    /// 构造函数
    /// </summary>
    public SDKFactory()
    {

    }

    /// <summary>
    /// 功能描述：获得SDKFactory单例
    /// 输	入：无
    /// 输	出：无
    /// 返 回 值：SDKFactory
    /// </summary>
    public static SDKFactory Instance()
    {
        if (null == Singleton)
        {
            Singleton = new SDKFactory();
        }

        return Singleton;
    }
    #endregion

    #region ANDROID PLUGIN
    public static void AndroidPlugin(string funcName, params object[] obj)
    {
        #if UNITY_ANDROID
        if (!bIsPlugin)
	        {
	        try
	        {			
	      using AndroidJavaClass jc = new AndroidJavaClass("com.alvara.helper.U3dPlugin");
				
		        if (jc != null)
		        {
		            jc.CallStatic(funcName, obj);
		        }
	        }		
	        catch (Exception e)
	        {
	            AlvaraLogger.LogError("Unity Call Android: " + e.Message);
	        }
		}
        else
        {

            try
            {
                using AndroidJavaClass jcc = new AndroidJavaClass("com.alvara.helper.U3dPlugin");
                using AndroidJavaObject jo = jcc.GetStatic<AndroidJavaObject>("currentActivity");
                jo.Call(funcName, obj);
            }
            catch (Exception ex)
            {
                Debug.LogError("error:" + ex);
            }
        }
        #endif
    }
   
	
	#endregion

    /// <summary>
    /// 功能描述：SDK的入口，调用SDK的功能，通过传递功能类型以及相应的参数来实现
    /// 输	入：SDKTYPE/SDK类型，string/参数
    /// 输	出：void
    /// 返 回 值：无
    /// </summary>
    /// <param name="sdktype">SDK类型</param>
    /// <param name="strParam">参数</param>
    public void GetFunction(SDKTYPE sdktype, string strParam)
    {
        switch (sdktype)
        {
            case SDKTYPE.PLATFORMTYPE://平台类型
                GetPlatformType();
                break;

            case SDKTYPE.GAMECENTERCALL://IOS GameCenter登录 
                GameCenterCall();
                break;

            case SDKTYPE.GAMECENTERUPLOADTHESCORE:// IOS GameCenter提交积分
                if (!string.IsNullOrEmpty(strParam))
                {
                    GameCenterUploadTheScore(strParam);
                }
                break;

            case SDKTYPE.LANGUAGETYPE:
                LanguageTypeCall();
                break;

            case SDKTYPE.BILLINGPRICE://计费
                BillingPrice();
                break;

            case SDKTYPE.BILLING://计费
                if (strParam != null)
                {
                    Billing(strParam);
                }
                break;

            case SDKTYPE.CHECKHUAWEIBILLING://计费
                CheckHuaWeiBilling();
                break;

            case SDKTYPE.RESTORE://计费
                Restore();
                break;

            case SDKTYPE.NOTICE://公告
                Notice();
                break;
            case SDKTYPE.NOTICESTATE://公告红点
                NoticeState();
                break;
            case SDKTYPE.CONVERT://兑换码
                if (strParam != null)
                {
                    ConvertCode(strParam);
                }
                break;

            case SDKTYPE.PROMOTEHT://推广
                PromoteHT();
                break;

            case SDKTYPE.PUSHPLAT://推送
                PushPlat();
                break;

            case SDKTYPE.POPAD:
                PopAD();
                break;

            case SDKTYPE.BANNERAD:
                BannerAD();
                break;

            case SDKTYPE.CLOSEBANNERAD:
                CloseBannerAD();
                break;

            case SDKTYPE.GETVIDEOAD:
                GetVideoAD();
                break;

            case SDKTYPE.PLAYVIDEOAD:
                PlayVideoAD();
                break;

            case SDKTYPE.POPADDEBUG:
                PopADDebug();
                break;

            //声音
            case SDKTYPE.MUTE:
                GetMute();
                break;


            case SDKTYPE.EVENT:
                if (strParam != null)
                {
                    EventStatistics(strParam);
                }
                break;

            case SDKTYPE.EXITAPP://退出
                ExitApp();
                break;

            case SDKTYPE.LOGIN://登录
                Login(strParam);
                break;

            case SDKTYPE.LOGINOUT://登出
                LoginOut();
                break;
            case SDKTYPE.SHARECIRCLE://探索朋友圈
                ShareCircle(strParam);
                break;
            case SDKTYPE.SHARECIRCLEVIDEO://探索朋友圈
                ShareCircleVideo(strParam);
                break;
            case SDKTYPE.SHOWACHIEVEMENT://华为成就
                GetShowAchievement();
                break;
            case SDKTYPE.INCREMENTUNLOCKACHIEVEMENT://成就增量
                if (strParam != null)
                {
                    GetIncrementAchievement(strParam);
                }
                break;
            case SDKTYPE.UNLOCKACHIEVEMENT:
                if (strParam != null)
                {
                    GetUnLockAchievement(strParam);
                }
                break;
            case SDKTYPE.SHOWLEADERBOAEDS://排行榜
                if (strParam != null)
                {
                    GetLeaderboards(strParam);
                }
                break;
            case SDKTYPE.LEADERBOAEDSSCORE:
                if (strParam != null)
                {
                    GetLeaderboardsScore(strParam);
                }
                break;
            //查询好友
            case SDKTYPE.GETFRIEND:
                GetFriends();
                break;
            case SDKTYPE.ADDFRIEND:
                AddFriends();
                break;
        }
    }

    #region 平台类型

    /// <summary>
    /// 功能描述：获取平台 Android-W8-IOS
    /// 输	入：void
    /// 输	出：void
    /// 返 回 值：无
    /// </summary>
    private void GetPlatformType()
    {
        AlvaraLogger.LogError("Unity Call Android GetPlatformType");
        try
        {
            AlvaraLogger.LogError("GetPlatformType");
            AndroidPlugin("Android_GetPlatformType");
        }
        catch (Exception e)
        {
            AlvaraLogger.LogError("Unity Call WP8: " + e.Message);
        }
    }
    #endregion

    #region GameCenter IOS

    /// <summary>
    /// 功能描述：IOS登录GameCenter
    /// 输	入：void
    /// 输	出：void
    /// 返 回 值：无
    /// </summary>
    private void GameCenterCall()
    {
        AlvaraLogger.LogError("---------------IOS_GameCenterCall():");
    }

    /// <summary>
    /// 功能描述：IOS GameCenter提交成绩
    /// 输	入：id
    /// 输	出：void
    /// 返 回 值：无
    /// </summary>
    private void GameCenterUploadTheScore(string strID)
    {
        AlvaraLogger.LogError("---------------GameCenterUploadTheScore():" + strID);
    }
    #endregion

	#region 计费 
    /// <summary>
    /// 功能描述：	//英语国家切换中文
    /// 输	入：void
    /// 输	出：void
    /// 返 回 值：无
    /// </summary>
    private void LanguageTypeCall()
    {
        AlvaraLogger.LogError("---------------ANDROID_LanguageType():");
    }

    /// <summary>
    /// 功能描述：获取计费价格
    /// 输	入：void
    /// 输	出：void
    /// 返 回 值：无
    /// </summary>
    private void BillingPrice()
    {
        AlvaraLogger.LogError("---------------Unity Call Android_Billing():");
        AndroidPlugin("Android_BillingPrice");
    }

	/// <summary>
	/// 功能描述：IAP
	/// 输	入：id
	/// 输	出：void
	/// 返 回 值：无
	/// </summary>
	private void Billing(string strID)
    {
        AlvaraLogger.LogError("---------------Unity Call Android_Billing():" + strID);
        AndroidPlugin("Android_Billing", strID);
    }

    /// <summary>
    /// 功能描述：检测华为币余额
    /// 输	入：void
    /// 输	出：void
    /// 返 回 值：无
    /// </summary>
    private void CheckHuaWeiBilling()
    {
        AlvaraLogger.LogError("---------------Unity Call Android_CheckHuaWeiBilling():");
        AndroidPlugin("Android_CheckHuaWeiBilling");
    }

    //恢复功能
    private void Restore()
    {
        AlvaraLogger.LogError("------Restore-------");
        AndroidPlugin("Android_Restore");
    }

    //公告
    private void Notice()
    {
        AlvaraLogger.LogError("Unity Call Android Notice");
        AndroidPlugin("Android_Notice");
    }
    //公告红点
    private void NoticeState()
    {
        AlvaraLogger.LogError("Unity Call Android Notice");
        AndroidPlugin("Android_NoticeState");
    }
	#endregion

    //中兴兑换码
    private void ConvertCode(string strCode)
    {
        AlvaraLogger.LogError("Unity Call Android ConvertCode");
       AndroidPlugin("Android_ConvertCode", strCode);
    }
    /// <summary>
    /// 功能描述：探索
    /// 输	入：void
    /// 输	出：void
    /// 返 回 值：无
    /// </summary>
    private void PromoteHT()
    {
        AlvaraLogger.LogError("---------------PromoteHT():");

        try
        {
            AndroidPlugin("Android_ShowRecommend");
            AlvaraLogger.LogError("OK  Android_ShowRecommend");
        }
        catch (Exception e)
        {
            AlvaraLogger.LogError("Unity Call ANDROID: " + e.Message);
        }
    }
    /// <summary>
    /// 功能描述：推送
    /// 输	入：void
    /// 输	出：void
    /// 返 回 值：无
    /// </summary>
    private void PushPlat()
    {
        AlvaraLogger.LogError("---------------IOS_PushPlat():");
    }

	#region  广告
	/// <summary>
	/// 弹出广告
	/// </summary>
	private void PopAD()
    {
        AlvaraLogger.LogError("Unity Call Android PopAD");
        AndroidPlugin("Android_PopAD");
    }

	/// <summary>
	/// banner
	/// </summary>
	private void BannerAD()
    {
        AlvaraLogger.LogError("Unity Call Android BannerAD");
        AndroidPlugin("Android_BannerAD");
    }

	/// <summary>
	/// 关闭 banner
	/// </summary>
	private void CloseBannerAD()
    {
        AlvaraLogger.LogError("Unity Call Android BannerAD Close");
        AndroidPlugin("Android_CloseBannerAD");
    }

	/// <summary>
	/// 功能描述：视频广告获取
	/// 输	入：void
	/// 输	出：void
	/// 返 回 值：无
	/// </summary>
	private void GetVideoAD()
    {
        AlvaraLogger.LogError("Unity Call Android VideoAD");
        AndroidPlugin("Android_GetVideoAD");
    }

    private void PlayVideoAD()
    {
        AlvaraLogger.LogError("Unity Call Android PlayVideoAD");
        AndroidPlugin("Android_PlayVideoAD");
    }
	#endregion

    /// <summary>
    /// tip：Debug
    /// </summary>
    private void PopADDebug()
    {
        AlvaraLogger.LogError("Unity Call Android PopADDebug");
        AndroidPlugin("PopADDebug");
    }

    /// <summary>
    /// 获取声音开关
    /// </summary>
    private void GetMute()
    {
        AlvaraLogger.LogError("Unity Call Android GetMute");
        AndroidPlugin("Android_GetMute");
    }

    /// <summary>
    /// 统计
    /// </summary>
    private void EventStatistics(string strCmd)
    {
        AlvaraLogger.LogError("Unity Call Android EventStatistics:" + strCmd);
        AndroidPlugin("Android_EventStatistics", strCmd);
    }

    /// <summary>
    /// 退出
    /// </summary>
    private void ExitApp()
    {
        AlvaraLogger.LogError("Unity Call Android ExitApp");
        AndroidPlugin("Android_ExitApp");
    }

    #region 登录
    /// <summary>
    /// 华为登录
    /// </summary>
    /// <param name="strParam"></param>
    public void Login(string strParam)
    {
        AlvaraLogger.LogError("Unity Call Android Login");
        if (string.IsNullOrEmpty(strParam))
        {
            AndroidPlugin("Android_Login");
        }
        else
        {
            AndroidPlugin("Android_Login", strParam);
        }
    }

    /// <summary>
    /// 华为登出
    /// </summary>
    public void LoginOut()
    {
        AlvaraLogger.LogError("Unity Call Android LoginOut");
        AndroidPlugin("Android_LoginOut");
    }
    #endregion

    #region 分享
    /// <summary>
    /// 探索朋友圈
    /// </summary>
    /// <param name="strPath"></param>
    public void ShareCircle(string strPath)
    {
        AlvaraLogger.LogError("Unity Call Android LoginOut");
        AndroidPlugin("Android_ShareCircle", strPath);
    }
    /// <summary>
    /// 探索朋友圈
    /// </summary>
    /// <param name="strPath"></param>
    public void ShareCircleVideo(string strPath)
    {
        AlvaraLogger.LogError("Unity Call Android LoginOut");
        AndroidPlugin("Android_ShareCircleVideo", strPath);
    }
    #endregion

    #region 华为成就
    //请求成就界面
    private void GetShowAchievement()
    {
        AlvaraLogger.LogError("Unity Call GetShow Achievement");
        AndroidPlugin("Android_ShowAchievement");
    }
    //成就增量
    private void GetIncrementAchievement(string strParam)
    {
        AlvaraLogger.LogError("Unity Call GetIncrementAchievement()");
        AndroidPlugin("Android_IncrementAchievement", strParam);
    }

    //成就解锁
    private void GetUnLockAchievement(string strParam)
    {
        AlvaraLogger.LogError("Unity Call GetUnLockAchievement");
        AndroidPlugin("Android_UnLockAchievement", strParam);
    }
    #endregion

    #region 排行榜
    //请求排行榜界面
    private void GetLeaderboards(string strParam)
    {
        AlvaraLogger.LogError("-----Unity Call GetLeaderboards ---");
        AndroidPlugin("Android_ShowLeaderboards", strParam);
    }

    //排行榜上传分数
    public void GetLeaderboardsScore(string strParam)
    {
        AlvaraLogger.LogError("-----Unity Call GetLeaderboardsScore ------");
        AndroidPlugin("Android_CommitScore", strParam);
    }

    #endregion

    #region 好友游戏列表
    //获取朋友列表
    public void GetFriends()
    {
        AlvaraLogger.LogError("Unity Call Android LoginOut");
        AndroidPlugin("Android_GetFriends");
    }
    //添加朋友
    public void AddFriends()
    {
        AlvaraLogger.LogError("Unity Call Android LoginOut");
        AndroidPlugin("Android_AddFriends");
    }
    #endregion

}
