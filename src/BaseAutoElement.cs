/*
 * Base for parameter input widgets; Initialize binds a parameter, GetValue reads the input.
 */
using System.Reflection;
using UnityEngine;

public abstract class BaseAutoElement : MonoBehaviour
{
    public abstract object GetValue();

    public abstract void Initialize(ParameterInfo aParam);
}
