/// <summary>
/// Gathers the identifiers of five snake-length achievements and one best-score leaderboard as
/// compile-time constants, so callers use field names instead of repeating the literal strings.
/// </summary>
public static class GPGSIds
{
    public const string achievement_snake_length_100 = "ACHIEVEMENT_SNAKE_LENGTH_100_ID";
    public const string achievement_snake_length_150 = "ACHIEVEMENT_SNAKE_LENGTH_150_ID";
    public const string leaderboard_bestscore = "LEADERBOARD_BESTSCORE_ID";
    public const string achievement_snake_length_200 = "ACHIEVEMENT_SNAKE_LENGTH_200_ID";
    public const string achievement_snake_length_50 = "ACHIEVEMENT_SNAKE_LENGTH_50_ID";
    public const string achievement_snake_length_300 = "ACHIEVEMENT_SNAKE_LENGTH_300_ID";
}
