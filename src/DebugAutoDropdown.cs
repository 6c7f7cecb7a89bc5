/*
 * Dropdown widget for a parameter tagged with DebugDropdownAttribute. Initialize reads the
 * attribute, calls the named list method by reflection and fills the dropdown with each item's
 * ToString. GetValue walks the same enumerable to the selected index and returns that item, or the
 * index for an int parameter when TryReturnIndex is set or the item is not an int.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DebugAutoDropdown : BaseAutoElement
{
    [SerializeField]
    private TextMeshProUGUI m_Text;
    
    [SerializeField]
    private Dropdown m_Dropdown;

    /// <summary>
    /// Enumerated anew by FillList and by every GetValue call; stays null when GetItems fails.
    /// </summary>
    private IEnumerable m_Items;

    private Type m_Type;
    
    private bool m_TryReturnIndex;

    public override object GetValue()
    {
        if (m_Items != null)
        {
            int index = 0;
            bool hasFoundItem = false;
            
            // The dropdown value indexes the option order FillList built, so counting items in the
            // same order finds the selection; value 2 stops on the third item.
            foreach (var item in m_Items)
            {
                if(index == m_Dropdown.value)
                {
                    hasFoundItem = true;
                    if (m_TryReturnIndex && m_Type == typeof(int))
                        return index;
                    
                    // A matching item is returned as is; an int parameter with a non-int item
                    // falls back to the index, and any other mismatch breaks out to the type's
                    // default.
                    if(m_Type.IsAssignableFrom(item.GetType()))
                        return item;
                    else if(m_Type == typeof(int))
                    {
                        Debug.LogError("DebugAutoDropdown::GetValue - Cannot convert IEnumerable object to int. Send index instead. If you want the index, set TryReturnIndex to true in DropdownAttribute.");
                        return index;
                    }
                    else
                        Debug.LogError("DebugAutoDropdown::GetValue - Cannot convert item to destination type. Returning default value.");
                    break;
                }
                ++index;
            }

            if (!hasFoundItem)
                Debug.LogError("DebugAutoDropdown::GetValue - Item not found");
        }
        // Reached on null items, a missing selection or a type mismatch; gives null for reference
        // types and a zeroed value for value types.
        return m_Type.GetDefault();
    }

    public override void Initialize(ParameterInfo aParam)
    {
        m_Text.text = aParam.Name;
        
        m_Type = aParam.ParameterType;
        
        var attributes = aParam.GetCustomAttributes(typeof(DebugDropdownAttribute), false);
        if (attributes.Length == 0)
            throw new ArgumentException("No Dropdown attribute in parameter");

        DebugDropdownAttribute attribute = attributes[0] as DebugDropdownAttribute;

        // Without an explicit class, the list method is looked up on the type that declares the
        // debug method.
        if (attribute.ClassType == null)
            attribute.ClassType = aParam.Member.DeclaringType;

        m_TryReturnIndex = attribute.TryReturnIndex;
        
        m_Items = GetItems(attribute);

        FillList();
    }

    private IEnumerable GetItems(DebugDropdownAttribute aAttribute)
    {
        // Static and instance, public and non-public methods are searched by name; an instance
        // method runs on the object FindObjectOfType returns, and null results when none exists.
        MethodInfo method = aAttribute.ClassType.GetMethod(aAttribute.GetListMethodName, BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if(method == null)
        {
            Debug.LogError("DebugAutoDropdow::GetItems - Cannot get items list. Method not found");
            return null;
        }

        if(!typeof(IEnumerable).IsAssignableFrom(method.ReturnType))
        {
            Debug.LogError("DebugAutoDropdow::GetItems - Cannot use method defined by DropdownAttribute GetListMethodName. Method must return object of type IEnumerable");
            return null;
        }
        
        if (method.IsStatic)
            return method.Invoke(null, null) as IEnumerable;
        else
        {
            var classType = FindObjectOfType(aAttribute.ClassType);
            if (classType != null)
                return method.Invoke(classType, null) as IEnumerable;
        }
        return null;
    }

    private void FillList()
    {
        m_Dropdown.ClearOptions();
        
        if (m_Items == null)
            return;

        List<string> items = new List<string>();
        foreach (var item in m_Items)
            items.Add(item.ToString());
        
        m_Dropdown.AddOptions(items);
    }
}
