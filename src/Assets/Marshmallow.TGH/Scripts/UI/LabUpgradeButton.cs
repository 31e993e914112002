using UnityEngine.UI;

public class LabUpgradeButton : UITextButton
{
    public Image bar;

    public void Setup(int level, int price)
    {
        text.text = level <= 10 ? price.ToString() : "MAX";
        Enabled = level <= 10;
    }
}
