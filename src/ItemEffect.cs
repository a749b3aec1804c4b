/// <summary>
/// None is valued 2, so an unset ItemEffect defaults to Pulsing instead.
/// </summary>
public enum ItemEffect
{
    Pulsing,
    Fade,
    None,
}
