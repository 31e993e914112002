/*
 * Sets the font of its TextMeshProUGUI from GameFontData for the current language, once at Start
 * and again on every ON_LANGUAGE_CHANGED broadcast registered in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

using TMPro;

/// <summary>
/// 게임 폰트 컴포넌트
/// - 해당 오브젝트의 폰트를 결정합니다.
/// </summary>

[RequireComponent(typeof(TextMeshProUGUI))]
public class GameFontComponent : MonoBehaviour
{
    private TextMeshProUGUI text;

    [Header("Data")]
    public GameFontData gameFontData;

    private void Awake()
    {
        Messenger.AddListener(GameControllerBase.ON_LANGUAGE_CHANGED, SetFont);
        text = GetComponent<TextMeshProUGUI>();

        if (text == null)
        {
            throw new MissingComponentException("There is no TextMeshProUGUI component.");
        }
    }

    private void Start()
    {
        SetFont();
    }

    private void SetFont()
    {
        if (text == null) { return; }

        text.font = gameFontData.GetFont();
    }
}
