using TMPro;

public class UITextButton : UIButton
{
    public TextMeshProUGUI text;
}
