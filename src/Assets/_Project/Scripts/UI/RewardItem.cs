/*
 * One slot of the daily reward panel. Write-only properties set its number, coin text, received
 * mark and active look. While ShowTime is on, Update shows the hours and minutes left until one
 * day after dateTime.
 */
using System;
using EZObjectPools;
using UnityEngine;
using UnityEngine.UI;

public class RewardItem : MonoBehaviour
{
    public CanvasGroup canvasGroup;
    public TMPro.TextMeshProUGUI numberText;
    public TMPro.TextMeshProUGUI rewardText;
    public TMPro.TextMeshProUGUI timeText;
    public Image coinImage;
    public Image receivedImage;
    public DateTime dateTime;

    void Awake()
    {
        dateTime = DateTime.Now;
        ShowTime = false;
    }

    public int Number {
        set {
            numberText.text = value.ToString();
        }
    }

    public int Reward {
        set {
            rewardText.text = value.ToString();
        }
    }

    public bool ShowTime{
        get {
            return timeText.gameObject.activeSelf;
        }
        set {
            timeText.gameObject.SetActive(value);
        }
    }
    public bool Received{
        set {

            receivedImage.gameObject.SetActive(value);
        }
    }

    public void Update()
    {
        if(!ShowTime)
        {
            return;
        }
        TimeSpan remaining = dateTime.AddDays(1) - UnbiasedTime.Instance.Now();
        // Only the Hours and Minutes parts are shown. With dateTime at 09:00 and now at 14:30 the
        // same day, 18:30 remains and "18:30" is printed.
        timeText.text = string.Format("{0:00}:{1:00}", remaining.Hours, remaining.Minutes);
    }

    public bool Active{
        set {
            if(value)
            {
                canvasGroup.alpha = 1;
                numberText.color =Color.yellow;
            }
            else
            {
                // Inactive slots fade to 30% opacity with a white number; the active slot is fully
                // opaque with a yellow number.
                canvasGroup.alpha = 0.3f;
                numberText.color =Color.white;
            }
        }
    }
}
