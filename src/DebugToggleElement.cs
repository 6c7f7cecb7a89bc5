/*
 * Debug panel element that shows a titled on/off switch bound to a DebugAttribute. When the
 * element is enabled, it reads the current value through the public getter method named by
 * ToggleValueFunctionGetter, either static or on the first scene object of the attribute's type.
 * It caches that value in DefaultToggleValue. When the user flips the switch, it updates the cache
 * and invokes the attribute's method with the new bool.
 */
using System;
using System.Linq;
using System.Reflection;

using UnityEngine;
using UnityEngine.UI;

using TMPro;

public class DebugToggleElement : DebugElement
{
    #region Fields
    [SerializeField]
    private TextMeshProUGUI TitleText;
    [SerializeField]
    private Toggle Toggle;

    public override EDebugType Type
    {
        get { return EDebugType.Toggle; }
    }

    #endregion

    #region Methods
    public override void Initialize()
    {
        this.TitleText.text = this.DebugAttribute.Title;
        // Syncs the switch once at setup, in addition to each later enable.
        OnEnable();
    }

    void OnEnable()
    {
        this.Toggle.isOn = this.GetToggleValue();
    }

    private bool GetToggleValue()
    {
        if (this.DebugAttribute == null)
        {
            return false;
        }

        if (this.DebugAttribute.ToggleValueFunctionGetter != null)
        {
            // GetMethods() without flags searches only public methods, and the first one with the
            // matching name is taken.
            MethodInfo methodInfo = this.DebugAttribute.Type.GetMethods().ToList().Find(mi => mi.Name == this.DebugAttribute.ToggleValueFunctionGetter);

            if (methodInfo != null)
            {
                if (methodInfo.IsStatic)
                {
                    this.DebugAttribute.DefaultToggleValue = (bool)methodInfo.Invoke(null, null);
                }
                else
                {
                    // Uses the first loaded object of the attribute's type found in the scene as
                    // the target of the instance method.
                    object instance = Convert.ChangeType(UnityEngine.Object.FindObjectOfType(this.DebugAttribute.Type), this.DebugAttribute.Type);
                    if (instance != null)
                    {
                        // If no object is found, DefaultToggleValue keeps its earlier cached
                        // value.
                        this.DebugAttribute.DefaultToggleValue = (bool)methodInfo.Invoke(instance, null);
                    }
                }
            }
        }

        return this.DebugAttribute.DefaultToggleValue;
    }

    public void OnToggleChanged(bool value)
    {
        if (this.DebugAttribute == null)
        {
            return;
        }

        this.DebugAttribute.DefaultToggleValue = value;
        // The target method receives the new state as its only argument.
        InvokeMethod(new object[1] { value });
    }
    #endregion
}
