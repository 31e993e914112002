public class LoadingScreenUI : UIComponent
{
    public override void Reset()
    {
        Alpha = 0;
    }
}
