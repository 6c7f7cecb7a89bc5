/*
 * Shows a debug label naming the current human player, their board color and their local ID,
 * tinted with that color. On enable it shows the game's current player and subscribes one handler
 * to the input-request events of six state types; on disable it removes the same six. Each input
 * request looks up the requesting player by local ID and refreshes the label.
 */
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DebugYouText : MonoBehaviour
{
    [SerializeField]
    [Tooltip("A debug text to display who is the current player along with its color & ID.")]
    private TextMeshProUGUI m_Text = null;

    private void OnEnable()
    {
        // Needs GameManager.Instance and its Game to exist before this object is enabled.
        UpdateText(GameManager.Instance.Game.GameInfo.CurrentPlayer);
        // These static subscriptions must mirror DetachListeners exactly, or the events keep
        // calling this component after it is disabled.
        AttachListeners();
    }

    private void OnDisable()
    {
        DetachListeners();
    }

    private void AttachListeners()
    {
        RequestInputState<GameActionEvent>.InputRequested += OnPlayerStartActionPhase;
        RequestInputState<DraftCardEvent>.InputRequested += OnPlayerStartActionPhase;
        RequestInputState<FinalPlantConversionEvent>.InputRequested += OnPlayerStartActionPhase;
        RequestInputState<SelectResearchCardsEvent>.InputRequested += OnPlayerStartActionPhase;
        RequestInputState<StartingCardEvent>.InputRequested += OnPlayerStartActionPhase;
        RequestInputState<StartingCorporationEvent>.InputRequested += OnPlayerStartActionPhase;
    }

    private void DetachListeners()
    {
        RequestInputState<GameActionEvent>.InputRequested -= OnPlayerStartActionPhase;
        RequestInputState<DraftCardEvent>.InputRequested -= OnPlayerStartActionPhase;
        RequestInputState<FinalPlantConversionEvent>.InputRequested -= OnPlayerStartActionPhase;
        RequestInputState<SelectResearchCardsEvent>.InputRequested -= OnPlayerStartActionPhase;
        RequestInputState<StartingCardEvent>.InputRequested -= OnPlayerStartActionPhase;
        RequestInputState<StartingCorporationEvent>.InputRequested -= OnPlayerStartActionPhase;
    }

    /// <summary>
    /// Despite its name, this handles all six request types, not only the action phase.
    /// </summary>
    private void OnPlayerStartActionPhase(InputRequestedArgs aArgs)
    {
        var currentPlayer = GameManager.Instance.Game.GameInfo.GetPlayerWithLocalId(aArgs.PlayerID);

        UpdateText(currentPlayer);
    }

    public void UpdateText(TM_Player aCurrentPlayer)
    {
        // Non-human players leave the previous text, so the label keeps naming the last human who
        // was asked for input.
        if (aCurrentPlayer.PlayingAgent is TM_HumanAgent humanAgent == false)
        {
            return;
        }

        var game = GameManager.Instance.Game;
        var playerID = aCurrentPlayer.LocalID;
        // The color comes from the player's board data keyed by local ID, and the color bank maps
        // it to the tint used below.
        var color = GameManager.Instance.Game.GameData.GetPlayerBoardData(playerID).PlayerColor;

        // Without a DowPlayer, the color's name stands in for the player name, so the color
        // appears twice in the label.
        var playerName = (aCurrentPlayer.DowPlayer == null) ? color.ToString() : aCurrentPlayer.DowPlayer.Name;
        m_Text.text = string.Format("You are {0}-{1} : {2}", playerName, color, playerID);
        m_Text.color = GameManager.Instance.DataSet.ColorBank.GetPlayerColorDefinition(color).MainColor;
    }
}
