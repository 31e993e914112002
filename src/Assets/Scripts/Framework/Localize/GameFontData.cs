/*
 * Asset that holds one TextMeshPro font per supported language and picks the one for
 * GameControllerBase's current language. GetFont returns the asset itself for GameFontComponent.
 * GetFontName returns its name for the rich-text font tags built by GameTextComponent and
 * GameTextSet.
 */
using UnityEngine;

using TMPro;

/// <summary>
/// 게임 폰트 데이터
/// - 해당 오브젝트가 어떤 게임 폰트를 사용할 지 지정할 수 있습니다.
/// </summary>
[CreateAssetMenu(fileName = "GameFontData", menuName = "Data/GameFontData")]
[System.Serializable]
public class GameFontData : ScriptableObject
{
    public TMP_FontAsset English;
    public TMP_FontAsset Korean;
    public TMP_FontAsset ChineseSimplified;
    public TMP_FontAsset ChineseTraditional;
    public TMP_FontAsset Japanese;
    public TMP_FontAsset French;
    public TMP_FontAsset German;
    public TMP_FontAsset Spanish;
    public TMP_FontAsset Portugues;
    public TMP_FontAsset Italian;
    public TMP_FontAsset Russian;
    public TMP_FontAsset Arabic;

    TMP_FontAsset GetFontAssetByLanguage(GameLanguage language)
    {
        switch (language)
        {
            case GameLanguage.English: return English;
            case GameLanguage.Korean: return Korean;
            case GameLanguage.ChineseSimplified: return ChineseSimplified;
            case GameLanguage.ChineseTraditional: return ChineseTraditional;
            case GameLanguage.Japanese: return Japanese;
            case GameLanguage.French: return French;
            case GameLanguage.German: return German;
            case GameLanguage.Spanish: return Spanish;
            case GameLanguage.Portugues: return Portugues;
            case GameLanguage.Italian: return Italian;
            case GameLanguage.Russian: return Russian;
            case GameLanguage.Arabic: return Arabic;
            // Languages without a case here, such as GameLanguage.Chinese, map to null rather than
            // to a fallback font.
            default: return null;
        }
    }

    public TMP_FontAsset GetFont()
    {
        return GetFontAssetByLanguage(GameControllerBase.Instance.Language);
    }

    public string GetFontName()
    {
        TMP_FontAsset fontAsset = GetFontAssetByLanguage(GameControllerBase.Instance.Language);
        // An unassigned or unmapped font yields an empty name, so the surrounding font tag gets an
        // empty name.
        if (fontAsset == null) { return string.Empty; }

        return fontAsset.name;
    }
}
