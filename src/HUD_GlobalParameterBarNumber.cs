/*
 * Displays one step number of a parameter bar, with its look driven by a single state value.
 * SetState stores the state, then refreshes the text color, the optional bonus objects and the
 * text. Pointer hover overrides the color for a while, and leaving restores the color for the
 * current state.
 */
using LorvaTor;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class HUD_GlobalParameterBarNumber : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [Header("Text Colors")]
    [SerializeField]
    private Color InitialColor;

    [SerializeField]
    private Color IncompleteColor;

    [SerializeField]
    private Color HoverColor;

    [SerializeField]
    private Color ActiveColor;

    [Header("Text")]
    [SerializeField]
    private TextMeshProUGUI NumberText;

    [SerializeField]
    private string InitialText;

    [SerializeField]
    private string ActiveText;

    [SerializeField]
    private string CompleteText;

    [Header("Bonus")]
    [SerializeField]
    private GameObject BonusOnObject;

    [SerializeField]
    private GameObject BonusContainerObject;
    
    /// <summary>
    /// Set only through SetState, which keeps color, bonus and text in line with it.
    /// </summary>
    public EGlobalParameterNumberState State { get; private set;}

    public void SetState(EGlobalParameterNumberState aState)
    {
        this.State = aState;

        UpdateTextColor();

        // The bonus objects are optional; a widget missing either reference skips the bonus step.
        if (BonusContainerObject != null && BonusOnObject != null)
        {
            UpdateBonus();
        }

        UpdateText();
    }

    private void UpdateBonus()
    {
        // Initial and Incomplete look the same: container shown, bonus marker hidden. Active also
        // shows the marker, while Complete hides both and turns off the container's tooltip if it
        // has one.
        switch (State)
        {
            case EGlobalParameterNumberState.Initial:
            {
                BonusOnObject.SetActive(false);
                BonusContainerObject.SetActive(true);

                break;
            }
            case EGlobalParameterNumberState.Incomplete:
            {
                BonusOnObject.SetActive(false);
                BonusContainerObject.SetActive(true);

                break;
            }
            case EGlobalParameterNumberState.Active:
            {
                BonusOnObject.SetActive(true);
                BonusContainerObject.SetActive(true);

                break;
            }
            case EGlobalParameterNumberState.Complete:
            {
                BonusOnObject.SetActive(false);
                BonusContainerObject.SetActive(false);

                var tooltipTrigger = BonusContainerObject.GetComponent<TooltipTrigger>();
                if (tooltipTrigger != null)
                {
                    tooltipTrigger.DisableTooltip();
                }
                break;
            }
        }
    }

    private void UpdateTextColor()
    {
        switch (State)
        {
            // A Complete number goes back to the initial color; only Incomplete and Active get
            // their own colors.
            case EGlobalParameterNumberState.Initial:
            case EGlobalParameterNumberState.Complete:
            {
                NumberText.color = InitialColor;
                break;
            }
            case EGlobalParameterNumberState.Incomplete:
            {
                NumberText.color = IncompleteColor;
                break;
            }
            case EGlobalParameterNumberState.Active:
            {
                NumberText.color = ActiveColor;
                break;
            }
        }
    }

    private void UpdateText()
    {
        switch (State)
        {
            // Incomplete reuses the initial text, so only Active and Complete change the wording.
            case EGlobalParameterNumberState.Initial:
                NumberText.text = InitialText;
                break;
            case EGlobalParameterNumberState.Incomplete:
                NumberText.text = InitialText;
                break;
            case EGlobalParameterNumberState.Active:
                NumberText.text = ActiveText;
                break;
            case EGlobalParameterNumberState.Complete:
                NumberText.text = CompleteText;
                break;
        }
        
        if (string.IsNullOrEmpty(NumberText.text))
        {
            NumberText.text = " ";
        }
    }

    public void OnPointerEnter(PointerEventData aEventData) 
    {
        // The hover color lasts until exit or the next SetState, which repaints the state color
        // even while the pointer is still over the widget.
        NumberText.color = HoverColor;
    }

    public void OnPointerExit(PointerEventData aEventData) 
    {
        // Leaving restores the color for the current state rather than a saved color.
        UpdateTextColor();
    }
}
