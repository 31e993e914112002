/*
 * Rewrites the price label from UnityHelper's product dictionary whenever the object is disabled,
 * skipping this while UnityHelper has no instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class GiftBagButton : MonoBehaviour
{
    public ProductData productData;
    public Text priceText;

    private void OnDisable()
    {
        if (UnityHelper.Instance != null)
        {
            priceText.text = UnityHelper.Instance.productDic[productData.ProductID];
        }
    }
}
