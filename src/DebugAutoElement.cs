/*
 * Debug entry for an Auto-type method. Initialize builds one input widget per supported parameter
 * under the content layout, plus a result label when the method returns a value. OnExecuteClick
 * gathers the widgets' values in order, invokes the method through InvokeMethod and shows the
 * result's text.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class DebugAutoElement : DebugElement
{
    [SerializeField]
    private TMPro.TextMeshProUGUI m_TitleText;

    [SerializeField]
    private BaseAutoElement m_TogglePrefab;

    [SerializeField]
    private BaseAutoElement m_InputFieldPrefab;

    [SerializeField]
    private DebugAutoResultLabel m_ResultLabelPrefab;

    [SerializeField]
    private BaseAutoElement m_DropDownPrefab;

    [SerializeField]
    private VerticalLayoutGroup m_Content;

    /// <summary>
    /// Widgets in parameter order; their values become the argument array, so entry i must match
    /// the method's i-th parameter.
    /// </summary>
    private List<BaseAutoElement> m_Parameters;

    private DebugAutoResultLabel m_returnValueLabel;

    public override EDebugType Type => EDebugType.Auto;

    public override void Initialize()
    {
        m_Parameters = new List<BaseAutoElement>();
        m_returnValueLabel = null;
        m_TitleText.text = DebugAttribute.Title;

        AnalyseParameters();
    }

    private void AnalyseParameters()
    {
        ParameterInfo[] parameters = DebugAttribute.Method.GetParameters();

        // Only dropdown-tagged, numeric, string and bool parameters get a widget; the dropdown
        // check comes first, so a tagged int or string gets a dropdown.
        foreach (var parameter in parameters)
        {
            Type paramType = parameter.ParameterType;

            var attributes = parameter.GetCustomAttributes(typeof(DebugDropdownAttribute), false);
            if (attributes.Length != 0)
                AddParameter(m_DropDownPrefab, parameter);
            else if (paramType.IsNumericType() || paramType == typeof(string))
                AddParameter(m_InputFieldPrefab, parameter);
            else if (paramType == typeof(bool))
                AddParameter(m_TogglePrefab, parameter);
        }

        if(DebugAttribute.Method.ReturnType != typeof(void))
            AddReturnLabel(m_ResultLabelPrefab);
    }

    private void AddParameter(MonoBehaviour aPrefab, ParameterInfo aInfo)
    {
        MonoBehaviour parameterInstance = Instantiate(aPrefab);
        m_Parameters.Add(parameterInstance.GetComponent<BaseAutoElement>());
        m_Parameters[m_Parameters.Count - 1].Initialize(aInfo);
        // Passing false keeps the prefab's local layout instead of its world placement; scale is
        // then forced back to one.
        parameterInstance.transform.SetParent(m_Content.transform, false);
        parameterInstance.transform.localScale = Vector3.one;
    }

    private void AddReturnLabel(MonoBehaviour aPrefab)
    {
        MonoBehaviour parameterInstance = Instantiate(aPrefab);
        m_returnValueLabel = parameterInstance.GetComponent<DebugAutoResultLabel>();
        parameterInstance.transform.SetParent(m_Content.transform, false);
        parameterInstance.transform.localScale = Vector3.one;
    }

    public void OnExecuteClick()
    {
        object[] methodFirstParameters = new object[m_Parameters.Count];
        for(int i = 0; i < m_Parameters.Count; ++i)
            methodFirstParameters[i] = m_Parameters[i].GetValue();

        object returnObject = InvokeMethod(methodFirstParameters);

        // Only methods with a non-void return have a label; a null result clears it to an empty
        // string.
        if(m_returnValueLabel != null)
        {
            if (returnObject != null)
                m_returnValueLabel.SetValue(returnObject.ToString());
            else
                m_returnValueLabel.SetValue("");
        }
    }
}
