/*
 * Drives one player's tab in the board HUD. Initialize stores the player's board data, picks which
 * identifier to show (the highlighted one or the normal one), tints both with the player's color
 * and sets the corporation icon. The virtual ShowInfoPanel, GetInfoText and GetInfoTextColor let
 * subclasses change when the info text appears, what it says and its color, while UpdateInfoPanel
 * stays the one place that applies them. SetValue works on its own and writes an integer into the
 * value label.
 */
using LorvaTor.Localization;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class BasePlayerTab : MonoBehaviour
{
    public TM_PlayerBoardData PlayerBoardData { get; private set; }

    [SerializeField]
    private HUD_IdentifierTab m_NormalTabIdentifier;

    [SerializeField]
    private HUD_IdentifierTab m_PlayerTabIdentifier;

    [SerializeField]
    private Image m_Corporation;

    [SerializeField]
    private TextMeshProUGUI m_YouText;

    [SerializeField]
    private TextMeshProUGUI m_Value;
    
    /// <summary>
    /// Holds whichever of the two identifiers is active; ShowInfoPanel(bool) reassigns it on every
    /// UpdateInfoPanel call.
    /// </summary>
    private HUD_IdentifierTab m_CurrentIdentifierTab;

    private string LocalizedYouText
    {
        get
        {
            return LocalizationInterface.GetLocalizedText("Board/tab_you");
        }
    }
    
    public void Initialize(TM_PlayerBoardData aPlayerData)
    {
        PlayerBoardData = aPlayerData;

        // Must come after PlayerBoardData is assigned, because ShowInfoPanel returns false while
        // it is null.
        UpdateInfoPanel();
        
        SetColors();
        SetCorporationImage(aPlayerData.Corporation);
    }
    
    protected virtual bool ShowInfoPanel()
    {
        if (PlayerBoardData == null)
        {
            return false;
        }
        
        // By default only the local human player's tab shows the info text.
        return BoardDataUtils.IsLocalHumanPlayer(PlayerBoardData);
    }

    protected virtual string GetInfoText()
    {
        return LocalizedYouText;
    }

    protected virtual Color GetInfoTextColor()
    {
        TM_Game currentGame = GameManager.Instance.Game;
        // The color follows the player whose turn it is (CurrentPlayerLocalId), not the player
        // this tab belongs to.
        EPlayerColor currentPlayerColor = currentGame.GameData.GetPlayerBoardData(currentGame.GameInfo.CurrentPlayerLocalId).PlayerColor;
        return GameManager.Instance.DataSet.ColorBank.GetPlayerColorDefinition(currentPlayerColor).HighlightColor;
    }
    
    protected void UpdateInfoPanel()
    {
        bool showInfoPanel = ShowInfoPanel();
        
        if (showInfoPanel)
        {
            m_YouText.text = GetInfoText();
            // Text and color are refreshed only when the panel is shown; otherwise the label keeps
            // what it held before.
            m_YouText.color = GetInfoTextColor();
        }
        
        ShowInfoPanel(showInfoPanel);
    }
    
    private void ShowInfoPanel(bool aShow)
    {
        m_PlayerTabIdentifier.gameObject.SetActive(aShow);
        // Exactly one of the two identifiers is active after this call.
        m_NormalTabIdentifier.gameObject.SetActive(!aShow);

        m_CurrentIdentifierTab = aShow ? m_PlayerTabIdentifier : m_NormalTabIdentifier;
    }

    protected void SetColors()
    {
        if (PlayerBoardData == null)
        {
            return;
        }
        
        // Both identifiers are colored, so switching between them later needs no recoloring.
        m_PlayerTabIdentifier.SetColors(PlayerBoardData.PlayerColor);
        m_NormalTabIdentifier.SetColors(PlayerBoardData.PlayerColor);
    }

    protected void SetCorporationImage(ECorporationType aCorporationType)
    {
        m_Corporation.sprite = GameManager.Instance.DataSet.CorporationDataSet.GetDataInfoByCorporationType(aCorporationType).PlayerTabIcon;
    }

    public void SetValue(int aValue)
    {
        m_Value.text = aValue.ToString();
    }
}
