/*
 * Sends login and logout clicks to UnityHelper; the results come back through UnityHelper's login
 * events, which ButtonHolder handles.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SpecialGameLogin : MonoBehaviour
{
    public UIButton loginBtn;
    public UIButton logoutBtn;
    void Awake()
    {
        loginBtn.OnButtonClicked = () =>
        {
            UnityHelper.Unity_Login();
        };

        logoutBtn.OnButtonClicked = () =>
         {
             // Logged at error level.
             Debug.LogError("点击登出");
             UnityHelper.Unity_LoginOut();
         };

    }
}
