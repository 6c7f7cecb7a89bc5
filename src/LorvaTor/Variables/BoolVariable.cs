/*
 * Scriptable variable holding a bool, which meets the IComparable constraint.
 */
using System;

namespace LorvaTor.Variables
{
    [Serializable]
    public class BoolVariable : ScriptableVariable<bool>
    {
    }
}
