using UnityEngine;

public class ShareManager : MonoBehaviour
{
    public void ShareScreenShot(string text)
    {
        ScreenCapture.CaptureScreenshot("ScreenShot.png");
        UnityHelper.Unity_ShareCircle(Application.persistentDataPath + "/ScreenShot.png");
    }
}
