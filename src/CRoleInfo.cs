using System;

/// <summary>
/// The player's alliance coins, from the login reply.
/// </summary>
public static class CRoleInfo
{
    public static long AllianceCoin;

    /// <summary>
    /// Coins earned today by helping, and the most a day gives.
    /// </summary>
    public static int AllianceDailyCoin;
    public static int AllianceMaxCoin;

    public static event Action<long> AllianceChange;

    public static void UpdateAllianceCoin(long coin, int dailyCoin, int maxCoin)
    {
        AllianceCoin = coin;
        AllianceDailyCoin = dailyCoin;
        AllianceMaxCoin = maxCoin;
        if (AllianceChange != null)
        {
            AllianceChange(coin);
        }
    }
}
