/// <summary>
/// Three gift kinds, numbered 0 to 2 in declaration order.
/// </summary>
public enum GiftType
{
    Coin_25, Spin_1, Spin_3
}
