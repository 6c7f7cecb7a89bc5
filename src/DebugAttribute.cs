/*
 * Marks a method or class for the debug menu with a display type, category, title and toggle
 * settings; the reflected type and method, and an optional validate attribute, are attached later
 * through the setters.
 */
using System;
using System.Reflection;

[AttributeUsage(AttributeTargets.Method | AttributeTargets.Class, AllowMultiple = true)]
public class DebugAttribute : Attribute
{
    public EDebugType m_Type { get; private set; }
    public EDebugCategory m_Category { get; private set; }
    public string Title { get; private set; }

    public bool DefaultToggleValue;
    public string ToggleValueFunctionGetter { get; private set; }

    public System.Type Type { get; private set; }
    public MethodInfo Method { get; private set; }

    public DebugValidateAttribute Validate;

    /// <summary>
    /// The two-argument form defaults the display type to Auto, which DebugAutoElement renders from
    /// the method's parameters.
    /// </summary>
    public DebugAttribute(EDebugCategory aCategory, string aTitle) : this(EDebugType.Auto, aCategory, aTitle) { }

    public DebugAttribute(EDebugType aType, EDebugCategory aCategory, string aTitle)
    {
        m_Type = aType;
        m_Category = aCategory;
        Title = aTitle;
        DefaultToggleValue = false;
    }

    public DebugAttribute(EDebugCategory aCategory, string aTitle, bool aDefaultToggleValue) : this(EDebugType.Auto, aCategory, aTitle, aDefaultToggleValue) { }

    public DebugAttribute(EDebugType aType, EDebugCategory aCategory, string aTitle, bool aDefaultToggleValue) : this(aType, aCategory, aTitle)
    {
        DefaultToggleValue = aDefaultToggleValue;
    }

    /// <summary>
    /// Names a method that supplies the toggle's current state, as DebugFPSCounter passes
    /// nameof(IsFPSActive); DefaultToggleValue stays false here.
    /// </summary>
    public DebugAttribute(EDebugType aType, EDebugCategory aCategory, string aTitle, string aToggleValueGetFunction) : this(aType, aCategory, aTitle)
    {
        ToggleValueFunctionGetter = aToggleValueGetFunction;          
    }

    /// <summary>
    /// DebugElement.InvokeMethod calls Method, and looks up an instance of Type in the scene when
    /// Method is not static.
    /// </summary>
    public void SetMethodInformation(Type aType, MethodInfo aMethod)
    {
        Type = aType;
        Method = aMethod;        
    }

    public void SetValidateFunction(DebugValidateAttribute aValidate)
    {
        Validate = aValidate;
    }
}
