// the full-screen cover: FadeIn uncovers the screen
public class Fader : UIComponent
{
    public void FadeIn(float duration)
    {
        Alpha = 1;
        Fade(0, duration);
    }

    public override void Reset()
    {
        Alpha = 0;
    }
}
