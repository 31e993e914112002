// Stand-in for the publisher's Android SDK (com.alvara.helper.U3dPlugin: ads, billing, sign-in, redeem codes, share, analytics, exit): one static method per Android_* call.
using UnityEngine;

namespace Stubs.Android
{
    // Where the SDK answers, the answer reaches the "UnityHelper" object on a later frame, as UnitySendMessage does;
    // the other calls are printed as "SDK: <method> <args>".
    public static class U3dPlugin
    {
        public static bool BillingPaid;   // set by a test only: billing answers paid ("2|<id>") instead of unpaid
        public static bool VideoFails;    // set by a test only: the rewarded video is not watched to its end ("1")

        public static void ResetSwitches() { BillingPaid = false; VideoFails = false; }

        static void Answer(string callback, string text) => Engine.Later(() => GameObject.Find("UnityHelper")?.SendMessage(callback, text));
        static void Print(string method, string arg = null) => Engine.Out.WriteLine("SDK: " + method + (arg == null ? "" : " " + arg));

        public static void Android_GetPlatformType() => Answer("Unity_GetPlatformTypeCallBack", "Google");
        public static void Android_BillingPrice() => Print(nameof(Android_BillingPrice));
        public static void Android_Billing(string id) => Answer("Unity_BillingCallBack", (BillingPaid ? "2|" : "1|") + id);
        public static void Android_CheckHuaWeiBilling() => Print(nameof(Android_CheckHuaWeiBilling));
        public static void Android_Restore() => Answer("Unity_RestoreCallBack", "1|");
        public static void Android_Notice() => Print(nameof(Android_Notice));
        public static void Android_NoticeState() => Print(nameof(Android_NoticeState));
        public static void Android_ConvertCode(string code) => Answer("Unity_ConvertCodeCallBack", "1|" + code + "|");
        public static void Android_ShowRecommend() => Print(nameof(Android_ShowRecommend));
        public static void Android_PopAD() => Print(nameof(Android_PopAD));
        public static void Android_BannerAD() => Print(nameof(Android_BannerAD));
        public static void Android_CloseBannerAD() => Print(nameof(Android_CloseBannerAD));
        public static void Android_GetVideoAD() => Answer("Unity_GetVideoADCallBack", "2");
        public static void Android_PlayVideoAD() => Answer("Unity_PlayVideoADEndCallBack", VideoFails ? "1" : "2");
        public static void PopADDebug() => Print(nameof(PopADDebug));
        public static void Android_GetMute() => Print(nameof(Android_GetMute));
        public static void Android_EventStatistics(string cmd) => Print(nameof(Android_EventStatistics), cmd);
        public static void Android_ExitApp() => Answer("Unity_ExitAppCallBack", "1");
        public static void Android_Login() => Answer("Unity_LoginCallBack", "2|Player");
        public static void Android_Login(string param) => Answer("Unity_LoginCallBack", "2|Player");
        public static void Android_LoginOut() => Answer("Unity_LoginOutCallBack", "1");
        public static void Android_ShareCircle(string path) => Print(nameof(Android_ShareCircle), path + (System.IO.File.Exists(path) ? "" : " (no such file)"));
        public static void Android_ShareCircleVideo(string path) => Print(nameof(Android_ShareCircleVideo), path);
        public static void Android_ShowAchievement() => Print(nameof(Android_ShowAchievement));
        public static void Android_IncrementAchievement(string info) => Print(nameof(Android_IncrementAchievement), info);
        public static void Android_UnLockAchievement(string id) => Print(nameof(Android_UnLockAchievement), id);
        public static void Android_ShowLeaderboards(string id) => Print(nameof(Android_ShowLeaderboards), id);
        public static void Android_CommitScore(string info) => Print(nameof(Android_CommitScore), info);
        public static void Android_GetFriends() => Print(nameof(Android_GetFriends));
        public static void Android_AddFriends() => Print(nameof(Android_AddFriends));
    }
}
