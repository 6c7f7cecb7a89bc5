/*
 * Base for debug menu entries. SetAttribute stores the attribute before calling the subclass
 * Initialize, so subclasses can read it there. CanActivate and InvokeMethod call the validate and
 * target methods statically or on an instance found in the scene.
 */
using System;
using UnityEngine;

public abstract class DebugElement : MonoBehaviour
{
    protected DebugAttribute DebugAttribute { get; private set; }

    public void SetAttribute(DebugAttribute aAttribute)
    {
        DebugAttribute = aAttribute;
        Initialize();
    }

    public bool CanActivate()
    {
        if (DebugAttribute.Validate != null)
        {
            if(DebugAttribute.Validate.Method.IsStatic)
                return (bool)DebugAttribute.Validate.Method.Invoke(null, null);

            // With no instance of the validate type in the scene, the check falls through and the
            // entry counts as activatable.
            var objectType = Convert.ChangeType(FindObjectOfType(DebugAttribute.Validate.Type), DebugAttribute.Validate.Type);
            if (objectType != null)
                return (bool)DebugAttribute.Validate.Method.Invoke(objectType, null);
        }
        return true;
    }

    public abstract EDebugType Type { get; }

    public abstract void Initialize();

    protected object InvokeMethod(object [] aParams)
    {
        if (DebugAttribute == null)
            return null;

        if (DebugAttribute.Method.IsStatic)
            return DebugAttribute.Method.Invoke(null, aParams);
        else
        {
            // Instance methods run on the object FindObjectOfType returns; with none, null comes
            // back as if the method had returned nothing.
            var classType = FindObjectOfType(DebugAttribute.Type);
            if (classType != null)
                return DebugAttribute.Method.Invoke(classType, aParams);
        }
        return null;
    }
}
