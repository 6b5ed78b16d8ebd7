/// <summary>
/// The player's city wall, from the login reply.
/// </summary>
public static class CUserWallManage
{
    private static response.UserWall m_wall = new response.UserWall();

    public static void SetUserWall(response.UserWall wall)
    {
        m_wall = wall ?? new response.UserWall();
    }

    public static long GetWallHealth()
    {
        return m_wall.health;
    }

    public static long GetWallMaxHealth()
    {
        return ProductBufferManage.GetProductBufferByID(BufferType.WALL_DURATION, "", 0);
    }

    public static long MaxDefendHero()
    {
        return m_wall.maxDefendHero;
    }

    public static int HeroCount()
    {
        return m_wall.heroIds.Count;
    }

    /// <summary>
    /// Called each tick while an alchemy queue runs; nothing in the code says what it changes.
    /// </summary>
    public static void HealthTime()
    {
    }
}
