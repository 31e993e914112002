using System;
using UnityEngine;

public class QualityManager : MonoBehaviour
{
    const string QualityKey = "GameQuality";

    // kept in PlayerPrefs; Best until changed
    public GameQuality CurrentQuality
    {
        get { return Enum.TryParse(PlayerPrefs.GetString(QualityKey), out GameQuality quality) ? quality : GameQuality.Best; }
    }

    public void ChangeQuality(GameQuality quality)
    {
        PlayerPrefs.SetString(QualityKey, quality.ToString());
        QualitySettings.SetQualityLevel((int)quality);
    }

    public GameQuality GetNextQuality()
    {
        return (GameQuality)(((int)CurrentQuality + 1) % Enum.GetValues(typeof(GameQuality)).Length);
    }
}
