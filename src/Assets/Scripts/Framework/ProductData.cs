using UnityEngine;

[CreateAssetMenu(fileName = "ProductData", menuName = "Data/ProductData")]
public class ProductData : ScriptableObject
{
    public string ProductID;
    public string type;
    public int value;
    public string receiptPayload;
    public string signature;
}
