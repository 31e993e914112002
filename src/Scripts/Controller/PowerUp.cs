/*
 * Holds the text label for a shoot-power upgrade badge.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PowerUp : MonoBehaviour
{
    public TextMeshProUGUI text;
}
