/*
 * A popup offering one product. The buy button logs an event, starts the purchase after 0.5 s and
 * calls DisBlock after 1 s, while the close button calls Fade after 0.03 s. Reset and Hide both
 * zero the alpha and stamp hiddenTime from UnbiasedTime; Show sets alpha to 1.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class NewGiftBagUI : UIComponent
{
    public ProductData productData;
    public UIButton closeBtn;
    public Button buyGiftBtn;
    private DateTime hiddenTime;

    public Text priceText;

    private void OnDisable()
    {
        if (UnityHelper.Instance != null)
        {
            // The label is rewritten each time the panel is disabled, from the entry keyed by this
            // product's id.
            priceText.text = UnityHelper.Instance.productDic[productData.ProductID];
        }
    }

    private void Start()
    {
        buyGiftBtn.onClick.AddListener(() =>
        {
            // 点击了什么地方
            TalkingDataEvent.UpLoadTDEvent("shop_newman", "Event");
            DelayedCaller.DelayedCall(0.5f, () =>
            {
                GameController.Instance.purchaseManager.PurchaseProduct(productData);
            });
            DelayedCaller.DelayedCall(1f, GameController.Instance.ui.DisBlock);
        });

        closeBtn.OnButtonClicked = () =>
        {
            DelayedCaller.DelayedCall(0.03f, () =>
            {
                Fade(0, 0.25f, 0.25f);
            },false,true);
        };
    }

    public override void Reset()
    {
        Alpha = 0;
        hiddenTime = UnbiasedTime.Instance.Now();
    }

    public override void Show()
    {
        Alpha = 1.0f;
    }

    public override void Hide()
    {
        Alpha = 0;
        hiddenTime = UnbiasedTime.Instance.Now();
    }
}
