/*
 * Shows the localized text of a GameTextSet in its TextMeshProUGUI, rebuilding it at Start and on
 * each ON_LANGUAGE_CHANGED broadcast. SetText applies the format string, then uppercasing, then an
 * optional font tag.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 게임텍스트 컴포넌트
/// - 게임 텍스트 데이터를 가지고 해당 게임오브젝트에 출력합니다.
/// </summary>
[RequireComponent(typeof(TextMeshProUGUI))]
public class GameTextComponent : MonoBehaviour
{
    private TextMeshProUGUI text;

    [Header("Data")]
    public GameTextSet gameTextSet;
    public GameFontData gameFontData;

    [Header("Properties")]
    public bool upperCase;
    public string formatString = string.Empty;

    public void Awake()
    {
        Messenger.AddListener(GameControllerBase.ON_LANGUAGE_CHANGED, SetText);
        text = GetComponent<TextMeshProUGUI>();

        if (text == null)
        {
            throw new MissingComponentException("There is no TextMeshProUGUI component.");
        }
        // The authored size becomes the auto-size ceiling, so longer translations shrink to fit
        // but never grow past it.
        text.fontSizeMax = text.fontSize;
        text.enableAutoSizing = true;
    }

    private void Start()
    {
        SetText();
    }

    private void SetText()
    {
        if (text == null) { return; }

        string gameText = gameTextSet.Text;

        if (formatString != string.Empty)
        {
            // The format's <text> placeholder takes the localized string: format "Lv. <text>" with
            // "Stage" gives "Lv. Stage", and the later uppercasing gives "LV. STAGE", format text
            // included.
            gameText = formatString.Replace("<text>", gameText);
        }

        if (upperCase)
        {
            gameText = gameText.ToUpper();
        }

        // Wrapped last so the font name is not uppercased.
        if (gameFontData != null)
        {
            gameText = "<font=\"" + gameFontData.GetFontName() + "\">" + gameText + "</font>";
        }

        text.SetText(gameText);
    }
}
