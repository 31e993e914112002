using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Singleton that adds to quick-item counts. ItemChildAdd raises the saved count at index i and
/// refreshes the matching useItems label.
/// </summary>
public class QuickItems : MonoBehaviour {

    private static QuickItems _instance;
    public UseItemButton[] useItems;
    public static QuickItems Instance
    {
        get
        {
            return _instance;
        }
    }

    private void Start()
    {
        // Assigned in Start, so Instance is null until this object's Start has run.
        _instance = this;
    }

    public void ItemChildAdd(int i) {
        // The same index i is used for quickItemNums and useItems, so their orders must match.
        GameController.Instance.Data.quickItemNums[i]++;
        useItems[i].itemNumText.text = GameController.Instance.Data.quickItemNums[i].ToString();
    }
}
