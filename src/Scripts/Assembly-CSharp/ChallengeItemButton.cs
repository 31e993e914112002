using System;
using TMPro;
using UnityEngine;

public class ChallengeItemButton : UIButton
{
    public TextMeshProUGUI text;
    public GameObject clearIcon;
    public GameObject lockIcon;
    [NonSerialized]
    public ChallengeDataItem item;

    public void Setup(ChallengeDataItem item)
    {
        this.item = item;
        text.text = item.index.ToString();
        OnButtonClicked = () =>
        {
            GameController.Instance.ui.Block();
            GameController.Instance.hasWatched = false;

            DelayedCaller.DelayedCall(0.2f, () =>
            {
                Messenger.Broadcast("DoReset");
                GameController.Instance.challengeDataItem = this.item;
                Messenger.Broadcast("DoStartChallengeMode", GameController.Instance.challengeDataItem);
            });
        };
    }

    public void SetState(bool cleared, bool open)
    {
        clearIcon.SetActive(cleared);
        lockIcon.SetActive(!open);
        Enabled = open;
    }
}
