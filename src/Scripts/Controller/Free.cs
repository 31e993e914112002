/*
 * Switches a "free" ad badge between an active and a greyed-out look. Setting Enabled stores the
 * flag and recolours the background, text and icon with fixed colours.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Free : MonoBehaviour
{
    public Image background;
    public Image adsIcon;
    public TextMeshProUGUI text;
    private bool isEnabled = true;

    public bool Enabled
    {
        get
        {
            return isEnabled;
        }
        set
        {
            isEnabled = value;
            if (value)
            {
                background.color = Utilities.ToColor("#eb4900");
                text.color = Utilities.ToColor("#ffffff");
                adsIcon.color = Utilities.ToColor("#ffffff");
            }
            else
            {
                background.color = Utilities.ToColor("#39475c");
                text.color = Utilities.ToColor("#4d5a6d");
                adsIcon.color = Utilities.ToColor("#4d5a6d");
            }
        }
    }
}
