/*
 * A priced purchase button. Clicks are dropped while Enabled is false. Otherwise the button
 * shrinks to 0.8, eases back to 1 over 0.2 s, plays the click sound and calls OnButtonClicked.
 * Unlike the ads button, it sends no analytics event.
 */
using DG.Tweening;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BuyButton : MonoBehaviour
{
    public Action OnButtonClicked;
    public TextMeshProUGUI text;
    public Image background;
    public Image icon;
    public Image coin;
    public Button button;
    private bool isEnabled = true;


    private void Awake()
    {
        button.onClick.AddListener(() =>
        {
            if (!Enabled)
            {
                return;
            }
            transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            transform.DOScale(1.0f, 0.2f).SetEase(Ease.OutSine);
            GameController.Instance.soundManager.PlaySound("Click");
            if (OnButtonClicked != null) OnButtonClicked();
        });
    }

    /// <summary>
    /// Write-only; shows the bare number with no sign, e.g. 300 becomes "300".
    /// </summary>
    public int Price
    {
        set
        {
            text.text = value.ToString();
        }
    }

    /// <summary>
    /// Setting the flag repaints all four graphics at once, and the click handler reads it to
    /// decide whether to act.
    /// </summary>
    public bool Enabled
    {
        set
        {
            if (value)
            {
                icon.color = Color.white;
                coin.color = Color.white;
                text.color = Color.white;
                background.color = "#4481C6FF".ToColor();
            }
            else
            {
                icon.color = "#868687".ToColor();
                coin.color = "#868687".ToColor();
                text.color = "#868687".ToColor();
                background.color = "#515253".ToColor();
            }
            isEnabled = value;
        }
        get
        {
            return isEnabled;
        }
    }
}
