using System.Collections;
using UnityEngine;

public class ShareManager : MonoBehaviour
{
    public void ShareScreenShot(string text)
    {
        ScreenCapture.CaptureScreenshot("ScreenShot.png");
        StartCoroutine(ShareAtEndOfFrame());
    }

    // the screenshot is written at the end of the frame: it is shared then
    IEnumerator ShareAtEndOfFrame()
    {
        yield return new WaitForEndOfFrame();
        UnityHelper.Unity_ShareCircle(Application.persistentDataPath + "/ScreenShot.png");
    }
}
