/*
 * A shop button for a coin product. On click it logs the product id, blocks UI input, starts the
 * purchase after 0.5 s and unblocks after 1 s. On disable it rewrites its amount and price labels.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CoinButton : UIButton
{
    public ProductData productData;
    public TextMeshProUGUI coinText;
    public Text priceText;
    void Awake()
    {
        OnButtonClicked = () =>
        {
            // 记录哪个商店具体被点击啦
            TalkingDataEvent.UpLoadTDEvent(productData.ProductID, "Event");

            GameController.Instance.ui.Block();
            DelayedCaller.DelayedCall(0.5f, () =>
            {
                GameController.Instance.purchaseManager.PurchaseProduct(productData);
            });
            DelayedCaller.DelayedCall(1f, GameController.Instance.ui.DisBlock);
        };
    }


    private void OnDisable()
    {
        coinText.text = "+ " + productData.value;
        // Needs UnityHelper.Instance to be set, with an entry under this product id.
        priceText.text = UnityHelper.Instance.productDic[productData.ProductID];
    }
}
