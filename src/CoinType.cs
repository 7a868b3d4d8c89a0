/// <summary>
/// Each value is the points the coin is worth.
/// </summary>
public enum CoinType
{
    Gold = 10
}
