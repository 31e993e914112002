using TMPro;
using UnityEngine.UI;

public class LabUpgradeButton : UITextButton
{
    public Image bar;
    public TextMeshProUGUI levelText;

    public void Setup(int level, int price)
    {
        levelText.text = "Lv." + level;
        bar.fillAmount = (level - 1) / 10f;
        text.text = level <= 10 ? price.ToString() : "MAX";
        Enabled = level <= 10;
    }
}
