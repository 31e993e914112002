public class LoadingScreenUI : UIComponent
{
    public override void Reset()
    {
    }
}
