/// <summary>
/// Lists thirteen game languages, numbered from zero in declaration order.
/// </summary>
public enum GameLanguage
{
    English,
	Korean,
	ChineseSimplified,
	Chinese,
    ChineseTraditional,
	Japanese,
    French,
    German,
    Spanish,
    Portugues,
    Italian,
    Russian,
    Arabic
}
