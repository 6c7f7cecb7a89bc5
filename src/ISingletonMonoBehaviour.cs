using UnityEngine;

/// <summary>
/// Interface for singleton classes which recognizes if an object is a Singleton
/// </summary>
interface ISingletonMonoBehaviour
{
    bool isSingletonObject { get; }
}
