
public class LabUI : UIComponent
{
    public BarSelector barSelector;
    public LabUpgradeButton sizeUpgradeButton;
    public LabUpgradeButton missileUpgradeButton;
    public UIButton backButton;

    void Awake()
    {
        backButton.OnButtonClicked = () =>
        {
            GameController.Instance.ui.Block();
            Hide();
            DelayedCaller.DelayedCall(0.5f, () =>
            {
                GameController.Instance.ui.DisBlock();
            }, false);
        };
        sizeUpgradeButton.OnButtonClicked = () => Upgrade(true);
        missileUpgradeButton.OnButtonClicked = () => Upgrade(false);
    }

    public override void Reset()
    {
        Refresh();
        Messenger.Broadcast("OnBarItemSelected", barSelector.barItems[GameController.Instance.Data.currentBarIndex]);
    }

    public override void Show()
    {
        base.Show();
        Refresh();
    }

    public override void Hide()
    {
        base.Hide();
        GameController.Instance.ui.homeUI.Show();
    }

    int Price(bool size)
    {
        PlayerData data = GameController.Instance.Data;
        BalanceData balance = GameController.Instance.balanceData;
        if (size)
            return balance.barSizeUpgradeBasePrice + balance.barSizeUpgradePrice * data.barLevel;
        return balance.missileUpgradeBasePrice + balance.missileUpgradePrice * data.missileLevel;
    }

    void Upgrade(bool size)
    {
        PlayerData data = GameController.Instance.Data;
        int price = Price(size);
        if (GameController.Instance.Coin < price)
        {
            GameController.Instance.ui.coinUI.Beep();
            return;
        }
        GameController.Instance.Coin -= price;
        if (size)
        {
            data.barLevel++;
            data.barSize += GameController.Instance.balanceData.barSizeUpgrade;
            GameController.Instance.bar.Size = data.barSize;
        }
        else
        {
            data.missileLevel++;
            data.missilePerMinute += GameController.Instance.balanceData.missileUpgrade;
        }
        GameController.Instance.dataManager.SavePlayerData();
        GameController.Instance.soundManager.PlaySound("LevelUp");
        Refresh();
    }

    void Refresh()
    {
        sizeUpgradeButton.Setup(GameController.Instance.Data.barLevel, Price(true));
        missileUpgradeButton.Setup(GameController.Instance.Data.missileLevel, Price(false));
    }
}
