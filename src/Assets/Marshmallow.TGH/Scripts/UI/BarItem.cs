using UnityEngine;

public class BarItem : UIButton
{
    public int index;
    public BarData barData;
    public GameObject outline;

    void Start()
    {
        OnButtonClicked = () =>
        {
            if (GameController.Instance.Data.barUnlocked[index])
                Messenger.Broadcast("OnBarItemSelected", this);
        };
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
