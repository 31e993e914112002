public class PauseUI : UIComponent
{
    public override void Reset()
    {
        Alpha = 0;
    }
}
