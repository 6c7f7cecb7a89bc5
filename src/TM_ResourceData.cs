/*
 * Serializable resource reference compared by value: two instances are equal when resource type
 * and production flag match, and the hash is built from the same two fields.
 */
using System;
using UnityEngine;

[Serializable]
public class TM_ResourceData
{
	public EResourceType ResourceType = EResourceType.None;
	public bool IsProduction;

    public override int GetHashCode()
    {
        if(ResourceType == EResourceType.None)
            return 0;

        // Shift binds tighter than xor; e.g. a type with value 3 that is not production gives (3
        // << 8) ^ 1 = 769.
        return ((int)ResourceType) << 8 ^ (IsProduction ? 0 : 1);
    }

    public override bool Equals(object obj)
    {
        var f = obj as TM_ResourceData;
        return f != null && f.ResourceType == ResourceType && f.IsProduction == IsProduction;
    }
}
