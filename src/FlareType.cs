/// <summary>
/// Two flare kinds, with Negative as 0 and default, Positive as 1.
/// </summary>
public enum FlareType
{
    Negative,
    Positive,
}
