/*
 * Attaches a validator to a debug entry by name. DebugScreen matches CheatName against
 * DebugAttribute.Title. Several validators may be stacked on one target.
 */
using System;
using System.Reflection;

[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
public class DebugValidateAttribute : Attribute
{
    public string CheatName
    {
        get; private set;
    }

    public Type Type
    {
        get; private set;
    }

    public MethodInfo Method
    {
        get; private set;
    }

    public DebugValidateAttribute(string aCheatName)
    {
        this.CheatName = aCheatName;
    }

    /// <summary>
    /// Called during DebugScreen's scan to record where the attribute was found.
    /// </summary>
    public void SetMethodInformation(Type aType, MethodInfo aMethod)
    {
        this.Type = aType;
        this.Method = aMethod;
    }
}
