using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BarItem : UIButton
{
    public int index;
    public BarData barData;
    public Image icon;
    public GameObject outline;
    public GameObject lockIcon;
    public TextMeshProUGUI scoreText;

    void Start()
    {
        OnButtonClicked = () =>
        {
            if (GameController.Instance.Data.barUnlocked[index])
                Messenger.Broadcast("OnBarItemSelected", this);
        };
    }

    public void Refresh()
    {
        bool unlocked = GameController.Instance.Data.barUnlocked[index];
        icon.sprite = barData.sprite;
        lockIcon.SetActive(!unlocked);
        scoreText.text = unlocked ? string.Empty : barData.score.ToString();
        if (index == GameController.Instance.Data.currentBarIndex)
            Select();
        else
            Deselect();
    }

    public void Select()
    {
        outline.SetActive(true);
    }

    public void Deselect()
    {
        outline.SetActive(false);
    }
}
