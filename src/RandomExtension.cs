using System;
using System.Collections.Generic;
using System.Reflection;

public static class RandomExtension
{
    private static Dictionary<string, FieldInfo> s_cachedFieldInfo = new Dictionary<string, FieldInfo>();

    /// <summary>
    /// Uniform in [aMin, aMax), e.g. NextDouble 0.25 with range 2 to 6 gives 3.
    /// </summary>
    public static double NextInRange(this Random aSelf, double aMin, double aMax)
    {
        return (aSelf.NextDouble() * (aMax - aMin)) + aMin;
    }

    public static float NextInRange(this Random aSelf, float aMin, float aMax)
    {
        return ((float)aSelf.NextDouble() * (aMax - aMin)) + aMin;
    }

    /// <summary>
    /// Copies the generator's private state by reflection, so the clone yields the same sequence
    /// from here on.
    /// </summary>
    public static Random Clone(this Random aSelf)
    {
        Random newCopy = new Random();

        //fast pasta way
        FieldInfo field;
        field = GetField("inext");
        if (field == null)
        {
            // This runtime keeps the state in an implementation object (a seeded one holds it in a
            // struct with its own seed array): that object is copied, its seed array cloned.
            field = GetField("_impl");
            object impl = typeof(object).GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(field.GetValue(aSelf), null);
            FieldInfo prngField = impl.GetType().GetField("_prng", BindingFlags.NonPublic | BindingFlags.Instance);
            if (prngField != null)
            {
                object prng = prngField.GetValue(impl);
                FieldInfo seedArrayField = prng.GetType().GetField("_seedArray", BindingFlags.NonPublic | BindingFlags.Instance);
                seedArrayField.SetValue(prng, ((int[])seedArrayField.GetValue(prng)).Clone());
                prngField.SetValue(impl, prng);
            }
            field.SetValue(newCopy, impl);
            return newCopy;
        }
        field.SetValue(newCopy, field.GetValue(aSelf));

        field = GetField("inextp");
        field.SetValue(newCopy, field.GetValue(aSelf));

        field = GetField("SeedArray");
        int[] seedArrayCopy = (int[])field.GetValue(aSelf);
        // The seed array is cloned, not shared, so the two generators advance separately.
        field.SetValue(newCopy, seedArrayCopy.Clone());

        return newCopy;
    }

    /// <summary>
    /// Field lookups are cached by name. A runtime without these field names gives null here.
    /// </summary>
    private static FieldInfo GetField(string fieldName)
    {
        FieldInfo field;
        if (s_cachedFieldInfo.TryGetValue(fieldName, out field) == false)
        {
            field = typeof(Random).GetField(fieldName, BindingFlags.NonPublic | BindingFlags.Instance);
            s_cachedFieldInfo.Add(fieldName, field);
        }

        return field;
    }
}
