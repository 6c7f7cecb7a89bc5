/*
 * Shows the lobby player count in a text label. The label refreshes whenever the lobby workflow
 * reports entering or leaving the lobby, or an updated player list. Handlers are added in OnEnable
 * and removed in OnDisable. Each handler calls UpdateDisplay, which reads the count from the
 * workflow rather than from the event data.
 */
using System.Collections.Generic;
using TorsaNix.Foundation;
using TorsaNix.Network.ScalableServer;
using TMPro;
using UnityEngine;

namespace TorsaNix.UserInterface
{
    public class ServerStatisticsDisplay : MonoBehaviour
    {
        [System.Serializable]
        enum ServerStatisticsType
        {
            PlayersInLobby
        }
        
        /// <summary>
        /// Selects what UpdateDisplay writes; PlayersInLobby is the enum's single member.
        /// </summary>
        [SerializeField] ServerStatisticsType _displayedServerStatistics;
        [SerializeField] private TextMeshProUGUI _text;

        void OnEnable()
        {
            var lobbyWorkflow = CoreApplication.Instance.ScalableServerManager.LobbyWorkflow;
            lobbyWorkflow.EnteredLobby += LobbyWorkflowEnteredLobby;
            lobbyWorkflow.ExitedLobby += LobbyWorkflowExitedLobby;
            lobbyWorkflow.LobbyPlayersUpdated += LobbyPlayersUpdated;
            
            UpdateDisplay();
        }

        void OnDisable()
        {
            // No unsubscription happens once the application is quitting.
            if(CoreApplication.IsQuitting) return;
            
            var lobbyWorkflow = CoreApplication.Instance.ScalableServerManager.LobbyWorkflow;
            lobbyWorkflow.EnteredLobby -= LobbyWorkflowEnteredLobby;
            lobbyWorkflow.ExitedLobby -= LobbyWorkflowExitedLobby;
            lobbyWorkflow.LobbyPlayersUpdated -= LobbyPlayersUpdated;
        }
        
        void LobbyWorkflowEnteredLobby()
        {
            UpdateDisplay();
        }

        void LobbyWorkflowExitedLobby()
        {
            UpdateDisplay();
        }

        void LobbyPlayersUpdated(IList<com.zenmerix.Player> playerList)
        {
            UpdateDisplay();
        }
        
        void UpdateDisplay()
        {
            if (_displayedServerStatistics == ServerStatisticsType.PlayersInLobby)
            {
                var lobbyWorkflow = CoreApplication.Instance.ScalableServerManager.LobbyWorkflow;
                if (lobbyWorkflow.LobbyState == LobbyState.InLobby)
                {
                    var count = lobbyWorkflow.LobbyPlayers.Count;
                    // Counts below 2, including 0, use the singular localized format, and larger
                    // counts use the plural one. The count fills the format's first placeholder,
                    // so 5 goes into the plural text.
                    if (count < 2)
                    {
                        _text.text = string.Format(CoreApplication.Instance.LocalizationManager.GetLocalizedText("ServerStatisticsDisplay.PlayersInLobby.Single"), count);
                    }
                    else
                    {
                        _text.text = string.Format(CoreApplication.Instance.LocalizationManager.GetLocalizedText("ServerStatisticsDisplay.PlayersInLobby.Plural"), count);
                    }
                }
                else
                {
                    // Outside the lobby the label is emptied rather than keeping an old count.
                    _text.text = "";
                }
            }
        }
    }
}
