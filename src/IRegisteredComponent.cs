using System;

/// <summary>
/// Interface to enable specific components and classes to register with other MonoBehaviours
/// </summary>
public interface IRegisteredComponent
{
    /// <summary>
    /// Gets the concrete type of the component, so that RegisteredComponents list all behaviours under one type.
    /// 
    /// This enables components to subscribe to components of a different class.
    /// </summary>
    /// <returns></returns>
    Type GetRegisteredComponentBaseClassType();
}
