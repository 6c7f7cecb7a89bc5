using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

/// <summary>
/// Reflection helpers over any enum type T.
/// </summary>
public static class EnumUtility<T> where T : Enum
{
   /// <summary>
   /// Gets all values of enum.
   /// </summary>
   /// <returns>List of values.</returns>
   public static List<T> GetValues()
   {
      return ((T[]) Enum.GetValues(typeof(T))).ToList();
   }

   /// <summary>
   /// Gets the values with attribute.
   /// </summary>
   /// <param name="attributeType">Type of the attribute.</param>
   public static List<T> GetValuesWithAttribute(Type attributeType)
   {
      // GetFields on an enum type returns only its public static value fields, so the instance
      // field behind the enum is never included.
      return typeof(T).GetFields()
                      .Where(field => field.GetCustomAttributes(attributeType, false).Any())
                      .Select(field => (T) field.GetRawConstantValue())
                      .ToList();
   }
}
