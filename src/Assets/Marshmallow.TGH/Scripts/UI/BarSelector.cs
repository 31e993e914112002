using UnityEngine;

public class BarSelector : MonoBehaviour
{
    public BarItem[] barItems;

    void Awake()
    {
        for (int i = 0; i < barItems.Length; i++)
            barItems[i].index = i;
    }
}
