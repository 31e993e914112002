public class ChallengeIconUI : UIComponent
{
    public override void Reset()
    {
    }
}
