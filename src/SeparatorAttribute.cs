/*
 * Field attribute holding a separator title, which is empty when none is given.
 */
using UnityEngine;

public class SeparatorAttribute : PropertyAttribute
{
    public readonly string title;
    public SeparatorAttribute()
    {
        title = string.Empty;
    }
    public SeparatorAttribute(string _title)
    {
        title = _title;
    }
}
