/*
 * Marker attribute for serialized fields; it adds no behavior of its own.
 */
using UnityEngine;

public class ReadOnlyAttribute : PropertyAttribute
{
}
