/*
 * A store pack button. A tap logs the product id as an event, blocks UI input, starts the purchase
 * 0.5 s later and unblocks input after 1 s, whatever the purchase result.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SnakePackButton : UIButton
{
    public ProductData productData;
    public List<SnakeModel> snakeModels;

    public Text priceText;

    public int index;

    private void Start()
    {
        OnButtonClicked = () =>
        {
            TalkingDataEvent.UpLoadTDEvent(productData.ProductID);
            Debug.Log(productData.ProductID);
            GameController.Instance.ui.Block();
            DelayedCaller.DelayedCall(0.5f, () =>
            {
                GameController.Instance.purchaseManager.PurchaseProduct(productData);
            });
            DelayedCaller.DelayedCall(1f, () =>
            {
                GameController.Instance.ui.DisBlock();
            });
        };
    }

    private void OnDisable()
    {
        if (UnityHelper.Instance != null)
        {
            // productDic must contain this product id, or the lookup throws.
            priceText.text = UnityHelper.Instance.productDic[productData.ProductID];
        }
    }
}
