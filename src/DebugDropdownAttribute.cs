/*
 * Tags a debug method parameter with the name of a method that returns the dropdown items, an
 * optional class to look it up on, and whether an int parameter receives the selected index.
 */
using System;

[AttributeUsage(AttributeTargets.Parameter)]
public class DebugDropdownAttribute : Attribute
{
    /// <summary>
    /// Settable so DebugAutoDropdown can fill in the declaring type when this is null.
    /// </summary>
    public Type ClassType { get; set; }
    public string GetListMethodName { get; private set; }
    public bool TryReturnIndex { get; private set; }
    public DebugDropdownAttribute(Type aClassType, string aGetListMethodName) : this(aClassType, aGetListMethodName, false) { }
    public DebugDropdownAttribute(string aGetListMethodName) : this(null, aGetListMethodName, false) { }
    public DebugDropdownAttribute(string aGetListMethodName, bool aReturnIndex) : this(null, aGetListMethodName, aReturnIndex) { }
    public DebugDropdownAttribute(Type aClassType, string aGetListMethodName, bool aReturnIndex)
    {
        ClassType = aClassType;
        GetListMethodName = aGetListMethodName;
        TryReturnIndex = aReturnIndex;
    }
}
