/// <summary>
/// Names two award kinds, CoinAward and FualAward, valued 0 and 1 by default.
/// </summary>
public enum AwardItem
{
    CoinAward,
    FualAward,
}
