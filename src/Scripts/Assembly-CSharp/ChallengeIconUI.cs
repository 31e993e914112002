public class ChallengeIconUI : UIComponent
{
    public override void Reset()
    {
        Alpha = 0;
    }
}
