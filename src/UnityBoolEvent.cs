/*
 * Serializable UnityEvent with a single bool argument, editable in the Inspector.
 */
using System;
using UnityEngine.Events;

[Serializable]
public class UnityBoolEvent : UnityEvent<bool>
{
}
