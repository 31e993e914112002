/*
 * Language helpers used by the controller: one steps through the supported languages for the debug
 * key and console button, and the other maps the device language to a GameLanguage at launch.
 */
using UnityEngine;

public static class GameTextUtils
{
	/// <summary>
	/// 다음 언어를 얻어옵니다.
	/// </summary>
	/// <returns>Next language.</returns>
	public static GameLanguage GetNextLanguage()
	{
		// Fixed cycle English, Korean, ChineseSimplified, ChineseTraditional, Japanese, French,
		// German, Spanish, Portugues, Italian, Russian, Arabic; each test re-reads the current
		// language, so a Russian setting returns Arabic.
		if (GameControllerBase.Instance.Language == GameLanguage.English)
		{
			return GameLanguage.Korean;
		}
		else if (GameControllerBase.Instance.Language == GameLanguage.Korean)
		{
			return GameLanguage.ChineseSimplified;
		}
		else if (GameControllerBase.Instance.Language == GameLanguage.ChineseSimplified)
		{
			return GameLanguage.ChineseTraditional;
		}
		else if (GameControllerBase.Instance.Language == GameLanguage.ChineseTraditional)
		{
			return GameLanguage.Japanese;
		}
		else if (GameControllerBase.Instance.Language == GameLanguage.Japanese)
		{
			return GameLanguage.French;
		}
		else if (GameControllerBase.Instance.Language == GameLanguage.French)
		{
			return GameLanguage.German;
		}
		else if (GameControllerBase.Instance.Language == GameLanguage.German)
		{
			return GameLanguage.Spanish;
		}
		else if (GameControllerBase.Instance.Language == GameLanguage.Spanish)
		{
			return GameLanguage.Portugues;
		}
		else if (GameControllerBase.Instance.Language == GameLanguage.Portugues)
		{
			return GameLanguage.Italian;
		}
		else if (GameControllerBase.Instance.Language == GameLanguage.Italian)
		{
			return GameLanguage.Russian;
		}
		else if (GameControllerBase.Instance.Language == GameLanguage.Russian)
		{
			return GameLanguage.Arabic;
		}
		else if (GameController.Instance.Language == GameLanguage.Chinese)
		{
			return GameLanguage.ChineseTraditional;
		}
		else
		{
			// Arabic and any language not matched above land here, which closes the cycle back to
			// English.
			return GameLanguage.English;
		}

	}

	/// <summary>
	/// 시스템의 언어를 얻어옵니다.
	/// </summary>
	public static GameLanguage GetSystemLanguage()
	{
		// Devices set to any language not checked below keep this English default.
		GameLanguage language = GameLanguage.English;

		// The tests are independent ifs, but systemLanguage holds a single value, so at most one
		// matches.
		if (Application.systemLanguage == SystemLanguage.English)
		{
			language = GameLanguage.English;
		}
		if (Application.systemLanguage == SystemLanguage.Korean)
		{
			language = GameLanguage.Korean;
		}
		if (Application.systemLanguage == SystemLanguage.ChineseSimplified)
		{
			language = GameLanguage.ChineseSimplified;
		}
		if (Application.systemLanguage == SystemLanguage.ChineseTraditional)
		{
			language = GameLanguage.ChineseTraditional;
		}
		if (Application.systemLanguage == SystemLanguage.Japanese)
		{
			language = GameLanguage.Japanese;
		}
		if (Application.systemLanguage == SystemLanguage.French)
		{
			language = GameLanguage.French;
		}
		if (Application.systemLanguage == SystemLanguage.German)
		{
			language = GameLanguage.German;
		}
		if (Application.systemLanguage == SystemLanguage.Spanish)
		{
			language = GameLanguage.Spanish;
		}
		// SystemLanguage.Portuguese maps onto the game's Portugues member.
		if (Application.systemLanguage == SystemLanguage.Portuguese)
		{
			language = GameLanguage.Portugues;
		}
		if (Application.systemLanguage == SystemLanguage.Italian)
		{
			language = GameLanguage.Italian;
		}
		if (Application.systemLanguage == SystemLanguage.Russian)
		{
			language = GameLanguage.Russian;
		}
		if (Application.systemLanguage == SystemLanguage.Arabic)
		{
			language = GameLanguage.Arabic;
		}
		// A device reporting generic Chinese gets the simplified entry.
		if (Application.systemLanguage == SystemLanguage.Chinese)
		{
			language = GameLanguage.ChineseSimplified;
		}
		return language;
	}
}
