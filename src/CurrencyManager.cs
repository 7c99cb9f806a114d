using UnityEngine;

/// <summary>
/// The player's coins, kept through PlayerPrefs; a new player starts with StartCoinCount.
/// </summary>
public static class CurrencyManager
{
    private const string CoinCountKey = "coin_count";
    private const int StartCoinCount = 200;

    public static int CoinCount
    {
        get { return PlayerPrefs.GetInt(CoinCountKey, StartCoinCount); }
    }

    // Nothing that the callers show tells what the flag means, and nothing here reads it.
    public static void SubCoins(int count, bool flag)
    {
        PlayerPrefs.SetInt(CoinCountKey, CoinCount - count);
    }
}
