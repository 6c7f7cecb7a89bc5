/*
 * Sets up a player's tab on the results screen: the name or corporation text, a colored background
 * and the corporation icon. Initialize fetches the player's board data and writes the label first.
 * It then activates one of the two background images and stores it in m_Background, which
 * SetColors tints before the corporation icon is set.
 */
using LorvaTor;
using LorvaTor.Localization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PlayerResultTab : MonoBehaviour
{
    public Image BackgroundOpponent;
    public Image BackgroundPlayer;
    public Image Detail;
    public Image Corporation;
    public TextMeshProUGUI YouLabel;
    public TextMeshProUGUI PlayerNameOrCorpo;

    private Image m_Background;
    private PlayerColorDefinition m_Color;

    public void Initialize(PlayerScoreData aPlayerScoreData, PlayerColorDefinition aColor)
    {
        var m_PlayerData = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(aPlayerScoreData.PlayerLocalId);
        UpdatePlayerNameOrCorporation(m_PlayerData);
        m_Color = aColor;
        bool isPlayer = aPlayerScoreData.PlayerLocalId == MonoSingleton<GameManager>.Instance.Game.GameInfo.CurrentPlayerLocalId;

        bool m_IsLocalPlayer = false;
        if (isPlayer && m_IsLocalPlayer)
        {
            BackgroundOpponent.gameObject.SetActive(false);
            BackgroundPlayer.gameObject.SetActive(true);
            m_Background = BackgroundPlayer;
        }
        else
        {
            BackgroundOpponent.gameObject.SetActive(true);
            BackgroundPlayer.gameObject.SetActive(false);
            m_Background = BackgroundOpponent;
        }

        SetColors();
        SetCorporationImage(m_PlayerData.Corporation);
    }

    private void SetColors()
    {
        m_Background.color = m_Color.MainColor;
        Detail.color = m_Color.HighlightColor;
        YouLabel.color = m_Color.HighlightColor;
    }

    private void SetCorporationImage(ECorporationType aCorporationType)
    {
        Corporation.sprite = MonoSingleton<GameManager>.Instance.DataSet.CorporationDataSet.GetDataInfoByCorporationType(aCorporationType).PlayerTabIcon;
    }

    private void UpdatePlayerNameOrCorporation(TM_PlayerBoardData m_PlayerData)
    {
        // Without board data the tab shows the neutral player label.
        if (m_PlayerData == null)
        {
            PlayerNameOrCorpo.text =LocalizationInterface.GetLocalizedText("Board/tab_NeutralPlayer");
            return;
        }

        var playerInfo = MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerWithLocalId(m_PlayerData.PlayerLocalID);
        // Online games show the player's name unless that seat has been replaced. In that case the
        // text is the AI level label, built from the level (level 2 gives key "Menus/AI2"),
        // followed on a new line by the corporation name in brackets, or empty brackets if there
        // is no corporation.
        if (MonoSingleton<GameManager>.Instance.Game.GameInfo.IsOnline && playerInfo != null)
        {
            if (!MonoSingleton<GameManager>.Instance.Game.GameInfo.IsPlayerReplaced(playerInfo.LocalID))
            {
                PlayerNameOrCorpo.text = playerInfo.Name;
            }
            else
            {
                string corpo = "";
                if (m_PlayerData.Corporation != ECorporationType.None)
                {
                    corpo = LorvaTor.Localization.LocalizationInterface.GetLocalizedText(MonoSingleton<GameManager>.Instance.DataSet.CorporationDataSet
                        .GetDataInfoByCorporationType(m_PlayerData.Corporation).CorporationNameLocalizationId);
                }
                PlayerNameOrCorpo.text = LorvaTor.Localization.LocalizationInterface.GetLocalizedText("Menus/AI" + playerInfo.AIAgent.AILevel) + "\n[" + corpo + "]";
            }
        }
        else if (m_PlayerData.Corporation != ECorporationType.None)
        {
            // During PlayerSetup the text is left as it was instead of showing a corporation.
            if (MonoSingleton<GameManager>.Instance.Game.GameFlow.CurrentPhase != EStateMachine.PlayerSetup)
            {
                var corporationDataInfo = MonoSingleton<GameManager>.Instance.DataSet.CorporationDataSet.GetDataInfoByCorporationType(m_PlayerData.Corporation);
                PlayerNameOrCorpo.text = LocalizationInterface.GetLocalizedText(corporationDataInfo.CorporationNameLocalizationId);
            }
        }
        else
        {
            // Offline with no corporation, the label is cleared.
            PlayerNameOrCorpo.text = "";
        }
    }
}
