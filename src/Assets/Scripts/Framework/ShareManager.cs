using UnityEngine;

public class ShareManager : MonoBehaviour
{
    public void ShareScreenShot(string text)
    {
        UnityHelper.Unity_ShareCircle(text);
    }
}
