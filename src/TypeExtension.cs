/*
 * Reflection helpers: numeric and floating-point checks that also accept Nullable wrappers, a
 * default-value factory, a subclass scan within one assembly and a field lookup that walks base
 * classes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

public static class TypeExtension
{
    public static bool IsNumericType(this Type aType)
    {
        if (aType == null)
            return false;

        switch (Type.GetTypeCode(aType))
        {
            case TypeCode.Byte:
            case TypeCode.SByte:
            case TypeCode.UInt16:
            case TypeCode.UInt32:
            case TypeCode.UInt64:
            case TypeCode.Int16:
            case TypeCode.Int32:
            case TypeCode.Int64:
            case TypeCode.Decimal:
            case TypeCode.Double:
            case TypeCode.Single:
                return true;
            // Object-coded types count only as Nullable<T> of a numeric T, so int? passes and a
            // custom struct does not.
            case TypeCode.Object:
                return aType.IsGenericType &&
                    (aType.GetGenericTypeDefinition() == typeof(Nullable<>)) &&
                    IsNumericType(Nullable.GetUnderlyingType(aType));
            default:
                return false;
        }
    }

    public static bool IsDecimal(this Type aType)
    {
        if (aType == null)
            return false;

        switch (Type.GetTypeCode(aType))
        {
            case TypeCode.Decimal:
            case TypeCode.Double:
            case TypeCode.Single:
                return true;
            case TypeCode.Object:
                return aType.IsGenericType &&
                    (aType.GetGenericTypeDefinition() == typeof(Nullable<>)) &&
                    IsDecimal(Nullable.GetUnderlyingType(aType));
            default:
                return false;
        }
    }

    public static object GetDefault(this Type aType)
    {
        // Value types get their zeroed instance, such as 0 for int or false for bool; Nullable
        // types and reference types give null.
        if (aType.IsValueType)
            return Activator.CreateInstance(aType);

        return null;
    }

    public static List<Type> GetAllSubTypes(this Type aType)
    {
        // Only the assembly that declares aType is scanned, for concrete classes at any depth
        // below it; interfaces never match, since IsSubclassOf ignores them.
        return (from t in Assembly.GetAssembly(aType).GetTypes()
                where t.IsClass && !t.IsAbstract && t.IsSubclassOf(aType)
                select t).ToList();
    }
    
    public static FieldInfo GetFieldBaseRecursive(this Type aSelf, string aName, BindingFlags aBindingFlags)
    {
        Type tType = aSelf;
        FieldInfo tFieldInfo = null;

        // Climbing base types finds private fields declared on base classes, which GetField on the
        // derived type does not return.
        while (null != tType && null == tFieldInfo)
        {
            tFieldInfo = tType.GetField(aName, aBindingFlags);
            tType = tType.BaseType;
        }
        return tFieldInfo;
    }
}
