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
    /// from here on. A seeded generator keeps that state (inext, inextp and the seed array) in
    /// its _impl's _prng.
    /// </summary>
    public static Random Clone(this Random aSelf)
    {
        Random newCopy = new Random(0);

        FieldInfo impl = GetField(typeof(Random), "_impl");
        object sourceImpl = impl.GetValue(aSelf);
        FieldInfo prng = GetField(sourceImpl.GetType(), "_prng");
        object state = prng.GetValue(sourceImpl);
        FieldInfo seedArray = GetField(state.GetType(), "_seedArray");
        // The seed array is cloned, not shared, so the two generators advance separately.
        seedArray.SetValue(state, ((int[])seedArray.GetValue(state)).Clone());
        prng.SetValue(impl.GetValue(newCopy), state);

        return newCopy;
    }

    /// <summary>
    /// Field lookups are cached by type and name. A runtime without these field names gives null here and
    /// the copy fails.
    /// </summary>
    private static FieldInfo GetField(Type aType, string fieldName)
    {
        FieldInfo field;
        if (s_cachedFieldInfo.TryGetValue(aType.FullName + fieldName, out field) == false)
        {
            field = aType.GetField(fieldName, BindingFlags.NonPublic | BindingFlags.Instance);
            s_cachedFieldInfo.Add(aType.FullName + fieldName, field);
        }

        return field;
    }
}
