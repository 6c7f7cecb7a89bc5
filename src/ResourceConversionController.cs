using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Allows the player to pick an amount of a starting resource they have, which they'll then convert to another resource once they confirm.
/// </summary>
public class ResourceConversionController : MonoBehaviour
{
    [SerializeField]
    private ResourceConversionPanel resourceConversionPanel = null;

    [SerializeField]
    private Image imgResource = null;

    [SerializeField]
    private CardResourceDataSet cardResourceDataSet = null;

    private System.Action<int> callback = null;

    public void Initialize(EResourceType resourceType, int totalPlayerResources, System.Action<int> callback = null)
    {
        // The panel's minimum and starting amount are both one, so confirming without changes
        // converts exactly one unit.
        resourceConversionPanel.Initialize(MINIMUM_RESOURCE_AMOUNT, totalPlayerResources, MINIMUM_RESOURCE_AMOUNT, null);
        imgResource.sprite = cardResourceDataSet.GetResourceSpriteByResourceType(resourceType);
        this.callback = callback;
    }

    /// <summary>
    /// Reports the amount picked on the panel; does nothing when no callback was passed to
    /// Initialize.
    /// </summary>
    public void OnConfirm()
    {
        if (null != callback)
        {
            callback.Invoke(resourceConversionPanel.CurrentAmount);
        }
    }

    private const int MINIMUM_RESOURCE_AMOUNT = 1;
}
