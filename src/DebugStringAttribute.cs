/*
 * Marks a parameter with a flag for whether its string input is alphanumeric.
 */
using System;

[AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false)]
public class DebugStringAttribute : Attribute
{
    public bool IsAlphanumeric
    {
        get; set;
    }

    public DebugStringAttribute(bool isAlphanumeric)
    {
        IsAlphanumeric = isAlphanumeric;
    }
}
