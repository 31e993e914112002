/*
 * Serializable base for saved player state; JsonUtility writes these public fields, and subclasses
 * add game-specific ones.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

/// <summary>
/// PlayerData가 상속 Principle Class
/// </summary>
[System.Serializable]
public class PlayerDataBase
{
    [Header("Language")]
    public GameLanguage language = default;

    [Header("Game Setting")]
    public bool sound = true;
    public bool haptic = true;
    /// <summary>
    /// While false, GameControllerBase.Start overwrites language with the device language on every
    /// launch.
    /// </summary>
    public ObscuredBool hasLanguageChanged = false;

    [Header("Play Time")]
    public string firstPlayedDate = string.Empty;
    public string lastPlayedDate = string.Empty;
}
