/*
 * Holds the text label for an item-duration upgrade badge.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ItemDuration : MonoBehaviour
{
    public TextMeshProUGUI text;
}
