using System.Collections.Generic;
using LorvaTor.TutorialModule;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tutorial Step.
/// </summary>
public class TM_TutorialStep : TutorialStep
{
	/// <summary>
	/// Flag to pause game or not.
	/// </summary>
	[HideInInspector]
	public bool PauseGameFlowOnStep = false;

	/// <summary>
	/// The time when the pop up start to appear.
	/// </summary>
	[HideInInspector]
	public float StepStartTime = 0;

	/// <summary>
	/// The time when the pop up finish to disappear.
	/// </summary>
	[HideInInspector]
	public float StepEndTime = 0;

	/// <summary>
	/// The difference between the time end and the time start.
	/// </summary>
	[HideInInspector]
	public float StepTotalTime = 0;

	/// <summary>
	/// The ID of the showen Popin.
	/// </summary>
	[HideInInspector]
	public string AmplitudeStepID;

	/// <summary>
	/// Flag when using resource check on popin.
	/// </summary>
	[HideInInspector]
	public bool ResInc_Use = false;

	/// <summary>
	/// Flag to force the quantity on the resource
	/// </summary>
	[HideInInspector]
	public bool ResInc_ForceSetRes = false;

	/// <summary>
	/// The ID of the targeted player.
	/// </summary>
	[HideInInspector]
	public int ResInc_TargetPlayerID = 0;

	/// <summary>
	/// Flag when the targeted resource is a production.
	/// </summary>
	[HideInInspector]
	public bool ResInc_IsProd = false;

	/// <summary>
	/// The type of the resource.
	/// </summary>
	[HideInInspector]
	public EResourceType ResInc_Type = EResourceType.None;

	/// <summary>
	/// The quantity.
	/// </summary>
	[HideInInspector]
	public int ResInc_Quantity = 0;

	/// <summary>
	/// The type of the popup.
	/// </summary>
	[HideInInspector]
	public ETutorialPopupType PopupType;

	/// <summary>
	/// Flag to show or not the title.
	/// </summary>
	[HideInInspector]
	public bool ShowTitle;

	/// <summary>
	/// The title localization.
	/// </summary>
	[HideInInspector]
	public string TitleTermId;

	/// <summary>
	/// Flag to override the pop in on tablet.
	/// </summary>
	[HideInInspector]
	public bool OverrideForMobile;

	/// <summary>
	/// The type of the popup for the tablet.
	/// </summary>
	[HideInInspector]
	public ETutorialPopupType MobilePopupType;

	/// <summary>
	/// The message of the popup for the tablet.
	/// </summary>
	[HideInInspector]
	public string MobileMessageTermId;

	/// <summary>
	/// The termID of the message.
	/// </summary>
	[HideInInspector]
	public string MessageTermId;

	/// <summary>
	/// Flag to show or not the message.
	/// </summary>
	[HideInInspector]
	public bool ShowMessage = true;

	/// <summary>
	/// Flag to show or not the button.
	/// </summary>
	[HideInInspector]
	public bool ShowButton;

	/// <summary>
	/// Flag todefine of the position of the target tile is forced or not.
	/// </summary>
	[HideInInspector]
	public bool ForceTilePosition;

	/// <summary>
	/// Flag to block the buttons on the screen or not.
	/// </summary>
	[HideInInspector]
	public bool BlockUIButtons;

	/// <summary>
	/// Flag to show the blocker on the screen or not.
	/// </summary>
	[HideInInspector]
	public bool ActivateBlocker;

	/// <summary>
	/// Flag to have the black opacity on the blocker or moot on screen
	/// </summary>
	[HideInInspector]
	public bool UseBlackOpacity;

	/// <summary>
	/// The label of the button.
	/// </summary>
	[HideInInspector]
	public string ButtonLabelTermId = "Menus/OK";

	/// <summary>
	/// The ID of the forced tiles, by default : empty array.
	/// </summary>
	[HideInInspector]
	public List<int> ForcedTilePositions = new List<int> {};

	/// <summary>
	/// The list of the disables buttons on screen.
	/// </summary>
	[HideInInspector]
	public List<Button> DisabledButtons;

	/// <summary>
	/// The only button allowed to be pressed on the tutorial step.
	/// </summary>
	[HideInInspector]
	public ETutorialButtonType AllowedButton = ETutorialButtonType.None;

	/// <summary>
	/// The list of available card Ids.
	/// </summary>
	[HideInInspector]
	public List<int> AvailableCardIds = new List<int>();

	/// <summary>
	/// The list of selectable card IDs.
	/// </summary>
	[HideInInspector]
	public List<int> SelectableCardIds = new List<int>();

	/// <summary>
	/// The list of selectable card Ids availables cards.
	/// </summary>
	[HideInInspector]
	public List<int> SelectedAvailableCardIds = new List<int>();

	/// <summary>
	/// Flag to use specific cards selection or not.
	/// </summary>
	[HideInInspector]
	public bool SpecificCardSelection = false;

	/// <summary>
	/// The list of the corporation available in this step;
	/// </summary>
	[HideInInspector]
	public List<ECorporationType> SelectedCorporationCards = new List<ECorporationType>();

	/// <summary>
	/// The type of the arrow.
	/// </summary>
	[HideInInspector]
	public ETutorialArrow ArrowType;

	/// <summary>
	/// Flag to show if the arrow is for a call to action or not.
	/// </summary>
	[HideInInspector]
	public bool ArrowIsCallToAction;

	/// <summary>
	/// Flag to take the id of the resource card on popin show.
	/// </summary>
	[HideInInspector]
	public int ResInc_CardID = -1;

	/// <summary>
	/// Flag to hide the HUD BlackOverlay layer.
	/// </summary>
	[HideInInspector]
	public bool HideHUDBlackOverlay;

	/// <summary>
	/// Flag to close a screen.
	/// </summary>
	[HideInInspector]
	public bool CloseScreen;

	/// <summary>
	/// The screen to close.
	/// </summary>
	[HideInInspector]
	public EScreen ScreenToClose;

	/// <summary>
	/// The action forced blue player ID.
	/// </summary>
	[HideInInspector]
	public int ForcedBluePlayerActionID = -1;

	/// <summary>
	/// The idex of the forced action multiple choice.
	/// </summary>
	[HideInInspector]
	public int ForcedActionMultipleChoiceIndex = -1;

	/// <summary>
	/// Flag to skip the action confirmation.
	/// </summary>
	[HideInInspector]
	public bool SkipActionConfirmation = false;

	/// <summary>
	/// Hilight the position of the tiles.
	/// </summary>
	[HideInInspector]
	public bool HighlightTile = false;

	/// <summary>
	/// The position of the tile to highlight.
	/// </summary>
	[HideInInspector]
	public Vector3 TilePosition;
}
