using UnityEngine;

public class SocialManager : MonoBehaviour
{
    public string facebookLink = "http://games.example/facebook";
    public string instagramLink = "http://games.example/instagram";

    public void OpenFaceBook()
    {
        Application.OpenURL(facebookLink);
    }

    public void OpenInstaGram()
    {
        Application.OpenURL(instagramLink);
    }

    public void ShowLeaderboard()
    {
        UnityHelper.Unity_ShowLeaderboards(GPGSIds.leaderboard_bestscore);
    }
}
