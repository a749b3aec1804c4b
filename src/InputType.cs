/// <summary>
/// Tells Keyboard input, the default value 0, apart from Mobile input.
/// </summary>
public enum InputType
{
    Keyboard,
    Mobile,
}
