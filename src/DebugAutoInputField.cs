/*
 * Text field widget for numeric and string parameters. Initialize picks the content type from the
 * parameter type and an optional DebugStringAttribute; GetValue converts the text with the type's
 * TypeDescriptor converter in invariant culture.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using TMPro;
using UnityEngine;

public class DebugAutoInputField : BaseAutoElement
{
    [SerializeField]
    private TMP_InputField m_InputField;

    [SerializeField]
    private TextMeshProUGUI m_PlaceHolder;

    [SerializeField]
    private TextMeshProUGUI m_Text;
    
    private Type m_Type;

    public override object GetValue()
    {
        // Empty text gives the type default, such as 0 for int or null for string, instead of a
        // conversion.
        if (string.IsNullOrEmpty(m_InputField.text))
            return m_Type.GetDefault();
        // Invariant parsing reads a period as the decimal separator, so "1.5" becomes 1.5f for a
        // float parameter on any device locale.
        return TypeDescriptor.GetConverter(m_Type).ConvertFromInvariantString(m_InputField.text);
    }

    public override void Initialize(ParameterInfo aParam)
    {
        m_Type = aParam.ParameterType;

        if(m_Type.IsNumericType())
        {
            m_PlaceHolder.text = "Enter value...";
            if (m_Type.IsDecimal())
                m_InputField.contentType = TMP_InputField.ContentType.DecimalNumber;
            else
                m_InputField.contentType = TMP_InputField.ContentType.IntegerNumber;
        }
        else
        {
            var attributes = aParam.GetCustomAttributes(typeof(DebugStringAttribute), false);
            // Strings get alphanumeric entry unless the attribute sets IsAlphanumeric to false,
            // which allows Standard content.
            if (attributes.Length == 0 || (attributes[0] as DebugStringAttribute).IsAlphanumeric)
            {
                m_PlaceHolder.text = "Enter text...";
                m_InputField.contentType = TMP_InputField.ContentType.Alphanumeric;
            }
            else
            {
                m_PlaceHolder.text = "Enter plain...";
                m_InputField.contentType = TMP_InputField.ContentType.Standard;
            }
        }

        m_Text.text = aParam.Name;
    }
}
