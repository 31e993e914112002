/*
 * Handles a quick item press in one of three ways. A free button pays with a rewarded video. Too
 * few coins beeps and may offer a video reward. Otherwise the price is deducted at once. A bought
 * item is added to QuickItems at a slot fixed by its type, and the item icon shows briefly.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;

public class OnQuickItemClicked : MonoBehaviour {
    void Awake() {
        Messenger.AddListener<QuickItemButton>("OnQuickItemClicked", Execute);
    }

    void Execute(QuickItemButton itemButton) {
        StartCoroutine(ExecuteCoroutine(itemButton));
    }

    IEnumerator ExecuteCoroutine(QuickItemButton itemButton) {
        if (itemButton.free.gameObject.activeSelf) {
            // The failure callback only schedules an empty call, so a failed video grants nothing.
            GameController.Instance.adsManager.OnAdsFailed = delegate () {
                DelayedCaller.DelayedCall(0.05f, delegate () {
                }, false, true);
            };
            GameController.Instance.adsManager.OnAdsSucceed = delegate () {
                // On success the item is granted 0.05 s later through DelayedCaller tied to this
                // component, and the icon stays visible for one second.
                DelayedCaller.DelayedCall(this, 0.05f, delegate () {
                    BuyQuickItem(itemButton.itemType);
                }, false, true, true);
                GameController.Instance.soundManager.PlaySound("Item");
                itemButton.itemIcon.gameObject.SetActive(true);
                DelayedCaller.DelayedCall(this, 1.0f, delegate () {
                    itemButton.itemIcon.gameObject.SetActive(false);
                }, false, true, true);
            };
            GameController.Instance.adsManager.ShowRewardedVideo(AdsManager.VideoType.adsVideo);

            // After starting the video the coroutine waits 30 physics steps, 0.6 s at Unity's
            // default fixed step of 0.02 s.
            for (int i = 0; i < 30; i++) {
                yield return new WaitForFixedUpdate();
            }
        }
        else if (GameController.Instance.Coin < GameController.Instance.balanceData.quickItemPrice) {
            GameController.Instance.ui.coinUI.Beep();

            if(GameController.Instance.adsManager.GetRewardedVideoAvailable())
                GameController.Instance.ui.VideoRewardUI.Show();
        }
        else {
            // A paid item shows its icon for 0.5 s, half as long as a video reward.
            GameController.Instance.Coin -= GameController.Instance.balanceData.quickItemPrice;
            BuyQuickItem(itemButton.itemType);
            GameController.Instance.soundManager.PlaySound("Item");
            itemButton.itemIcon.gameObject.SetActive(true);
            DelayedCaller.DelayedCall(this, 0.5f, delegate () {
                itemButton.itemIcon.gameObject.SetActive(false);
            }, false, true, true);
        }
    }

    /// <summary>
    /// Maps item types to QuickItems slots: Bar 0, Fever 1, Shoot 2, Snake 3; any other type adds
    /// nothing.
    /// </summary>
    public void BuyQuickItem(Item.ItemType itemType) {
        switch (itemType) {
            case Item.ItemType.Bar:
                QuickItems.Instance.ItemChildAdd(0);
                break;
            case Item.ItemType.Fever:
                QuickItems.Instance.ItemChildAdd(1);
                break;
            case Item.ItemType.Shoot:
                QuickItems.Instance.ItemChildAdd(2);
                break;
            case Item.ItemType.Snake:
                QuickItems.Instance.ItemChildAdd(3);
                break;
        }
        return;
    }
}
