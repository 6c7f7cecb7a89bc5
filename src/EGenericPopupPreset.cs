/// <summary>
/// Button sets for a generic popup; NoButtons means that none are shown.
/// </summary>
public enum EGenericPopupPreset
{
    YesOnly,
    NoOnly,
    CancelOnly,
    YesNo,
    YesCancel,
    NoCancel,
    YesNoCancel,
    NoButtons
}
