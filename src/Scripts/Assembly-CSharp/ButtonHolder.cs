/*
 * Wires the home-screen buttons and the collapsible settings menu. Awake assigns the click
 * handlers, calls Reset to collapse the menu, and subscribes to UnityHelper's login events. The
 * login callbacks then switch the login and logout buttons. SettingOpen has no field of its own:
 * its state is whether soundButton is active. SucceedLogin uses the settings button's sprite as a
 * second open flag.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ButtonHolder : MonoBehaviour
{
    public const string ON_HOME_CLICKED = "OnHomeClicked";
    public const string ON_SHOP_CLICKED = "OnShopClicked";

    public UIButton homeButton;
    public UIButton settingButton;
    public UIButton hapticButton;
    public UIButton soundButton;
    public UIButton redeemBtn;
    public UIButton shopButton;
    public UIButton loginBtn;
    public UIButton logoutBtn;
    public UIButton restoreButton;
    public UIButton freeGiftButton;

    [Header("Sprite")]
    public Sprite settingSprite;
    public Sprite closeSprite;

    void Awake()
    {
        homeButton.OnButtonClicked = () =>
        {
            // Blocks input, then after 0.2 seconds broadcasts DoReset followed by DoStartHome;
            // this handler never unblocks.
            GameController.Instance.ui.Block();
            DelayedCaller.DelayedCall(0.2f, () =>
            {
                Messenger.Broadcast("DoReset");
                Messenger.Broadcast("DoStartHome");
            });
        };
        settingButton.OnButtonClicked = () => { SettingOpen = !SettingOpen; };
        shopButton.OnButtonClicked = () =>
        {
            TalkingDataEvent.UpLoadTDEvent("snake", "Event");

            // The block is not lifted here; the ON_SHOP_CLICKED broadcast is the only follow-up.
            GameController.Instance.ui.Block();
            Messenger.Broadcast(ON_SHOP_CLICKED);
        };
        restoreButton.OnButtonClicked = () =>
        {
            // Input stays blocked for the 0.5-second delay and is released right after
            // RestorePurchases is called.
            GameController.Instance.ui.Block();
            DelayedCaller.DelayedCall(0.5f, () =>
            {
                GameController.Instance.purchaseManager.RestorePurchases();
                GameController.Instance.ui.DisBlock();
            });
        };

        // Reset runs before the login events are subscribed, so the menu starts collapsed with
        // login and logout hidden.
        Reset();
        UnityHelper.OnloginSucceed += SucceedLogin;
        UnityHelper.OnloginFailed += FailedLogin;
        UnityHelper.OnlogoutSucceed += LoginOut;

    }

    public void Reset()
    {
        SettingOpen = false;
        settingButton.gameObject.SetActive(true);
        soundButton.gameObject.SetActive(false);
        redeemBtn.gameObject.SetActive(false);
        logoutBtn.gameObject.SetActive(false);
        loginBtn.gameObject.SetActive(false);
    }

    /// <summary>
    /// Open state is read from soundButton's active flag, so anything that activates soundButton
    /// elsewhere also makes this read as open.
    /// </summary>
    public bool SettingOpen
    {
        get
        {
            return soundButton.gameObject.activeSelf;
        }

        set
        {
            if (value)
            {
                soundButton.gameObject.SetActive(true);
                redeemBtn.gameObject.SetActive(true);
                settingButton.GetComponent<Image>().sprite = closeSprite;
            }
            else
            {
                soundButton.gameObject.SetActive(false);
                redeemBtn.gameObject.SetActive(false);
                // Closing also hides login and logout, while opening shows neither; only the login
                // callbacks show those.
                logoutBtn.gameObject.SetActive(false);
                loginBtn.gameObject.SetActive(false);
                settingButton.GetComponent<Image>().sprite = settingSprite;
            }
        }
    }

    void SucceedLogin()
    {
        UnityHelper.IsLogin = true;
        // The sprite differs from settingSprite only while the menu is open, so the logout button
        // appears only if login succeeds with the menu open.
        if (settingButton.GetComponent<Image>().sprite != settingSprite)
        {
            logoutBtn.gameObject.SetActive(true);
            loginBtn.gameObject.SetActive(false);
        }
    }

    void FailedLogin()
    {
        UnityHelper.IsLogin = false;
        ToastMessage.ShowToast("登录失败，请重新登录");
    }

    void LoginOut()
    {
        Debug.Log("登出切换");
        UnityHelper.IsLogin = false;
        // Unlike SucceedLogin, this shows loginBtn whether or not the menu is open.
        logoutBtn.gameObject.SetActive(false);
        loginBtn.gameObject.SetActive(true);
    }
}
