using System;

/// <summary>
/// Marks EResourceType members that TM_PlayerResourceDataBank turns into production resources.
/// </summary>
public class TM_ProductionResourceAttribute : Attribute
{
    // Empty by design, just to be able to define an attribute
}
