/*
 * A button for the rewarded-video offer. A click is ignored while Enabled is false. Otherwise it
 * logs an analytics event, pops the button from 0.8 back to full scale over 0.2 s, plays the click
 * sound and invokes OnButtonClicked. Setting Enabled also recolours the icon, coin, text and
 * background.
 */
using DG.Tweening;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class AdsButton : MonoBehaviour
{
    public Action OnButtonClicked;
    public TextMeshProUGUI text;
    public Image background;
    public Image icon;
    public Image coin;
    public Button button;
    /// <summary>
    /// Starts true, but the colours are only applied once the Enabled setter runs.
    /// </summary>
    private bool isEnabled = true;


    private void Awake()
    {
        button.onClick.AddListener(() =>
        {
            if (!Enabled)
            {
               return;
            }
            TalkingDataEvent.UpLoadTDEvent("snake_videoad", "Event");
            transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            transform.DOScale(1.0f, 0.2f).SetEase(Ease.OutSine);
            GameController.Instance.soundManager.PlaySound("Click");
            if (OnButtonClicked != null) OnButtonClicked();
        });
    }

    /// <summary>
    /// Write-only; sets the label to a plus sign and the amount, e.g. 20 shows "+20".
    /// </summary>
    public int Reward
    {
        set
        {
            text.text = "+" + value;
        }
    }

    public bool Enabled
    {
        set
        {
            if (value)
            {
                icon.color = Color.white;
                coin.color = Color.white;
                text.color = Color.white;
                background.color = "#ED5628FF".ToColor();
            }
            else
            {
                icon.color = "#4d5a6d".ToColor();
                coin.color = "#4d5a6d".ToColor();
                text.color = "#4d5a6d".ToColor();
                background.color = "#39475c".ToColor();
            }
            isEnabled = value;
        }
        get
        {
            return isEnabled;
        }
    }
}
