/*
 * Debug panel button that shows the attribute's title and invokes its method with no arguments
 * when pressed.
 */
using TMPro;
using UnityEngine;

public class DebugTriggerElement : DebugElement
{
    #region Fields

    [SerializeField]
    private TextMeshProUGUI TitleText;

    public override EDebugType Type
    {
        get { return EDebugType.Trigger; }
    }

    #endregion

    #region Methods

    public override void Initialize()
    {
        this.TitleText.text = this.DebugAttribute.Title;
    }

    public void OnDebugElementTrigger()
    {
        InvokeMethod(null);
    }
    #endregion
}
