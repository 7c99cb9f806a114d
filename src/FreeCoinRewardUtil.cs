using System;

public class FreeCoinRewardUtil
{
    public static readonly FreeCoinRewardUtil Instance = new FreeCoinRewardUtil();

    // The coins of the first, second and third video watched; every later one pays the last.
    private static readonly int[] RewardCoins = new int[] { 20, 30, 50 };

    private int watchedCount;

    public void AdjustCounterOnWatching()
    {
        watchedCount++;
    }

    public int GetRewardNum()
    {
        return RewardCoins[Math.Clamp(watchedCount - 1, 0, RewardCoins.Length - 1)];
    }
}
