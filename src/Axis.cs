/// <summary>
/// Selects X, Y or both axes as XY, numbered 0 through 2.
/// </summary>
public enum Axis
{
    X,
    Y,
    XY,
}
