using System;
using UnityEngine;

public class PurchaseManager : MonoBehaviour
{
    public ProductData[] productDatas;

    public Action OnPurchaseSucceed;

    void Start()
    {
        UnityHelper.OnPurchaseSucceed += PurchaseSucceed;
    }

    void OnDestroy()
    {
        UnityHelper.OnPurchaseSucceed -= PurchaseSucceed;
    }

    // UnityHelper hides the loading screen when the billing answers
    public void PurchaseProduct(ProductData productData)
    {
        GameController.Instance.ui.loadingScreenUI.Show();
        UnityHelper.Unity_Billing(productData.ProductID);
    }

    public void RestorePurchases()
    {
        UnityHelper.Unity_Restore();
    }

    void PurchaseSucceed(string productId)
    {
        ProductData productData = Array.Find(productDatas, p => p.ProductID == productId);
        if (productData == null) return;
        if (OnPurchaseSucceed != null) OnPurchaseSucceed();
        Messenger.Broadcast("OnPurchaseSucceed", productData);
    }
}
