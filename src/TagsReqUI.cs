/*
 * Shows a TagRequirement as a tag icon with a count beside it. The count text only appears for
 * requirements of more than one tag.
 */
using UnityEngine;

/// <summary>
/// Configures the UI for cards that have a <see cref="TagRequirement" />.
/// </summary>
public class TagsReqUI : BaseCardRequirementUI
{
    [SerializeField]
    private TMPro.TextMeshProUGUI m_TxtTagQuantity;

    [SerializeField]
    private CardTagUI m_CardTagUI;

    public override void ConfigureCardRequirementUI(TM_CardRequirement cardRequirement)
    {
        TagRequirement tagReq = cardRequirement as TagRequirement;
        if (tagReq == null)
        {
            return;
        }

        // A value of 1 or less hides the count, so one tag shows just the icon, while three tags
        // show "3" beside it.
        bool shouldShowQuantities = tagReq.Value > 1;

        m_TxtTagQuantity.gameObject.SetActive(shouldShowQuantities);
        
        if (shouldShowQuantities)
        {
            m_TxtTagQuantity.text = tagReq.Value.ToString();
        }

        m_CardTagUI.SetTag(tagReq.TagType);
    }
}
