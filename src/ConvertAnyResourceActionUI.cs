/*
 * Shows which resource a conversion consumes by setting one image to that resource's sprite; a
 * non-conversion action leaves the image untouched.
 */
using UnityEngine;
using UnityEngine.UI;

public class ConvertAnyResourceActionUI : BaseCardActionUI
{
    [SerializeField]
    private Image m_ImgResourceToConvert;

    [SerializeField]
    private CardResourceDataSet m_CardResourceDataSet;

    public override void ConfigureCardActionUI(TM_CardAction cardAction)
    {
        ConvertResourceAction convertResourceAction = cardAction as ConvertResourceAction;

        if (convertResourceAction == null)
        {
            return;
        }

        m_ImgResourceToConvert.sprite = m_CardResourceDataSet.GetResourceSpriteByResourceType(convertResourceAction.ResourceToConvert);
    }
}
