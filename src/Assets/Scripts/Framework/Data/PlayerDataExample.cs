/// <summary>
/// Sample player data that adds a coin count to the shared base fields.
/// </summary>
public class PlayerDataExample : PlayerDataBase
{
    public int coin;
}
