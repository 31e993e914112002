/*
 * Asset holding one string per language for a single piece of UI text. Lookups follow
 * GameControllerBase's current language and fall back to the English entry when the chosen entry
 * is empty, so an untranslated field still shows something.
 */
using UnityEngine;

/// <summary>
/// 게임내 모든 텍스트는 이곳에서 출력됩니다.
/// </summary>
[CreateAssetMenu(fileName = "GameTextSet", menuName = "Data/GameTextSet")]
[System.Serializable]
public class GameTextSet : ScriptableObject
{
    [Multiline] public string English = "English";
    [Multiline] public string Korean = string.Empty;
    [Multiline] public string ChineseSimplified = string.Empty;
    [Multiline] public string ChineseTraditional = string.Empty;
    [Multiline] public string Japanese = string.Empty;
    [Multiline] public string French = string.Empty;
    [Multiline] public string German = string.Empty;
    [Multiline] public string Spanish = string.Empty;
    [Multiline] public string Portugues = string.Empty;
    [Multiline] public string Italian = string.Empty;
    [Multiline] public string Russian = string.Empty;
    [Multiline] public string Arabic = string.Empty;

    public string GetTextByLanguage(GameLanguage language)
    {
        string text = string.Empty;

        switch (language)
        {
            case GameLanguage.English: text = English; break;
            case GameLanguage.Korean: text = Korean; break;
            case GameLanguage.Chinese: text = ChineseSimplified; break; //Change to Simplified.
            case GameLanguage.ChineseSimplified: text = ChineseSimplified; break;
            case GameLanguage.ChineseTraditional: text = ChineseTraditional; break;
            case GameLanguage.Japanese: text = Japanese; break;
            case GameLanguage.French: text = French; break;
            case GameLanguage.German: text = German; break;
            case GameLanguage.Spanish: text = Spanish; break;
            case GameLanguage.Portugues: text = Portugues; break;
            case GameLanguage.Italian: text = Italian; break;
            case GameLanguage.Russian: text = Russian; break;
            case GameLanguage.Arabic: text = Arabic; break;
            // Unlisted languages leave text empty and so also reach the English fallback.
            default: break;
        }

        // Example: with Korean selected and the Korean field left empty, the English string is
        // returned; English defaults to "English" in a new asset.
        if (text == string.Empty)
        {
            return English;
        }

        return text;
    }

    public string Text => GetTextByLanguage(GameControllerBase.Instance.Language);

    /// <summary>
    /// Same font-tag wrapping as GameTextComponent, without its formatting and case options; the
    /// font data is dereferenced, so it must not be null.
    /// </summary>
    public string GetTextByFontData(GameFontData gameFontData)
    {
        return "<font=\"" + gameFontData.GetFontName() + "\">" + Text + "</font>";
    }
}
