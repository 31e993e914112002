/*
 * A button whose Enabled state follows GameController.isRandom every frame. Clicks are ignored
 * while it is disabled. Otherwise a click triggers a 0.8-to-1 scale pop, the click sound and
 * OnRandomClicked.
 */
using DG.Tweening;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RandomButton : MonoBehaviour
{
    public Action OnRandomClicked;
    public TextMeshProUGUI text;
    public Image background;
    public Image icon;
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
            if (OnRandomClicked != null) OnRandomClicked();
        });
    }

    private void Update()
    {
        // Runs every frame, so any value set on Enabled from outside is overwritten on the next
        // Update. The colours are also reassigned each frame even when the flag is unchanged.
        if (GameController.Instance.isRandom)
        {
            Enabled = true;
        }
        else
        {
            Enabled = false;
        }
    }

    public bool Enabled
    {
        set
        {
            if (value)
            {
                icon.color = Color.white;
                text.color = Color.white;
                background.color = "#4481C6FF".ToColor();
            }
            else
            {
                icon.color = "#868687".ToColor();
                text.color = "#868687".ToColor();
                background.color = "#238473".ToColor();
            }
            // The click handler reads this cached flag, not isRandom directly.
            isEnabled = value;
        }
        get
        {
            return isEnabled;
        }
    }
}
