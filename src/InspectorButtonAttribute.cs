/*
 * Attribute for fields that stores the name of a method and a button width.
 */
using UnityEngine;
using System;
 
[AttributeUsage(AttributeTargets.Field)]
public class InspectorButtonAttribute : PropertyAttribute
{
    public static float kDefaultButtonWidth = 150;

    public readonly string MethodName;

    /// <summary>
    /// Copied from kDefaultButtonWidth when the attribute is built, so later changes to that static
    /// only reach attributes made afterwards.
    /// </summary>
    private float _buttonWidth = kDefaultButtonWidth;
    
    public InspectorButtonAttribute(string MethodName)
    {
        this.MethodName = MethodName;
    }
    
    public float ButtonWidth
    {
        get { return _buttonWidth; }
        set { _buttonWidth = value; }
    }
}
