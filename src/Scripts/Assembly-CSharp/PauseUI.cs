public class PauseUI : UIComponent
{
    public override void Reset()
    {
    }
}
