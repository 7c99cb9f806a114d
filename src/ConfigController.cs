using System;

public static class ConfigController
{
    /// <summary>
    /// The coins of each hint by its index; every hint past the table costs the last.
    /// </summary>
    private static readonly int[] BrainHintCoinCounts = new int[] { 60, 90, 120 };

    public static int GetBrainHintCoinCount(int index)
    {
        return BrainHintCoinCounts[Math.Min(index, BrainHintCoinCounts.Length - 1)];
    }
}
