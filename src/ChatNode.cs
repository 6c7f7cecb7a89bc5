/*
 * Renders one chat entry as a UI row, styled either as the local user's own message or as someone
 * else's. The sender counts as the local user when the entry's player name equals the connected
 * player's name. Each layout shows its text in a TextMeshPro label when the font can render every
 * character, and in a legacy UI Text otherwise. In a game, a color indicator takes the sender's
 * board color, and TimeStampRefresh reformats the time after a language change.
 */
using TorsaNix.Network.ScalableServer.Chat;
using LorvaTor;
using LorvaTor.EltaVio;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ChatNode : MonoBehaviour
{
    public GameObject MainUserHeader = null;
    public GameObject OtherUsersHeader = null;

    public TextMeshProUGUI OtherUserName = null;
    public TextMeshProUGUI MainUserName = null;

    public TextMeshProUGUI OtherUserChatTime = null;
    public TextMeshProUGUI MainUserChatTime = null;

    public GameObject MainUserBG = null;
    public GameObject OtherUserBG = null;

    [Header("Chat Message")]
    [SerializeField] GameObject MainUserChatMessage = null;
    [SerializeField] TextMeshProUGUI MainUserChatText = null;
    [SerializeField] Text MainUserChatTextFallback = null;
    [SerializeField] GameObject OtherUserChatMessage = null;
    [SerializeField] TextMeshProUGUI OtherUserChatText = null;
    [SerializeField] Text OtherUserChatTextFallback = null;

    [Header("In Game Feature")]
    [SerializeField] Image PlayerColorIndicator = null;

    DateTime m_DateTime = new DateTime();

    public ChatEntryRaw ChatEntry { get; private set; } = null;

    public void Initialize(ChatEntryRaw aEntry)
    {
        ChatEntry = aEntry;

        m_DateTime = ChatEntry.DateTime;

        InitializeColor(aEntry);

        // With no connected player, every entry uses the other-user layout.
        if (MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.Persistence.ConnectedPlayer != null && aEntry.PlayerName == MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.Persistence.ConnectedPlayer.Name)
            InitializeMainUser(aEntry);
        else
            InitializeOtherUser(aEntry);
    }

    private void InitializeColor(ChatEntryRaw aEntry)
    {
        if (PlayerColorIndicator != null)
        {
            EPlayerColor PlayerColor = EPlayerColor.None;
            TM_Game game = MonoSingleton<GameManager>.Instance.Game;

            // Outside a game, the indicator keeps its prefab color.
            if (game == null)
                return;

            int globalPosition = game.GameInfo.GetPlayerPosWithWwwId(aEntry.GlobalPlayerID);
            // The lookup returns -1 before positions are known, and the global id then serves as
            // the board key; for example, sender id 3 reads board 3.
            if (globalPosition == -1)       // use the globalPlayerId when the playerPos is not available yet
                globalPosition = aEntry.GlobalPlayerID;

            TM_PlayerBoardData playerBoard = game.GameData?.GetPlayerBoardData(globalPosition);

            // With no board for that key, the indicator is left unchanged.
            if (playerBoard == null)
                return;
            
            PlayerColor = playerBoard.PlayerColor;

            PlayerColorIndicator.color = MonoSingleton<GameManager>.Instance.DataSet.ColorBank.GetPlayerColorDefinition(PlayerColor).MainColor;
        }
    }

    private void InitializeMainUser(ChatEntryRaw aEntry)
    {
        MainUserHeader.SetActive(true);
        OtherUsersHeader.SetActive(false);

        MainUserName.text = aEntry.PlayerName;
        MainUserChatTime.text = TimeUtility.FormatDateTime(m_DateTime);

        MainUserChatMessage.SetActive(true);
        OtherUserChatMessage.SetActive(false);

        MainUserBG.SetActive(true);
        OtherUserBG.SetActive(false);

        // Exactly one of the two labels is left active, chosen by whether the TextMeshPro font
        // covers the whole message.
        if(TMPCanDisplayText(MainUserChatText, aEntry.Text))
        {
            MainUserChatText.text = aEntry.Text;
            MainUserChatText.gameObject.SetActive(true);
            MainUserChatTextFallback.gameObject.SetActive(false);
        }
        else
        {
            MainUserChatTextFallback.text = aEntry.Text;
            MainUserChatText.gameObject.SetActive(false);
            MainUserChatTextFallback.gameObject.SetActive(true);
        }
    }

    private void InitializeOtherUser(ChatEntryRaw aEntry)
    {
        MainUserHeader.SetActive(false);
        OtherUsersHeader.SetActive(true);

        OtherUserName.text = aEntry.PlayerName;
        OtherUserChatTime.text = TimeUtility.FormatDateTime(m_DateTime);

        MainUserChatMessage.SetActive(false);
        OtherUserChatMessage.SetActive(true);

        MainUserBG.SetActive(false);
        OtherUserBG.SetActive(true);

        if (TMPCanDisplayText(OtherUserChatText, aEntry.Text))
        {
            OtherUserChatText.text = aEntry.Text;
            OtherUserChatText.gameObject.SetActive(true);
            OtherUserChatTextFallback.gameObject.SetActive(false);
        }
        else
        {
            OtherUserChatTextFallback.text = aEntry.Text;
            OtherUserChatText.gameObject.SetActive(false);
            OtherUserChatTextFallback.gameObject.SetActive(true);
        }
    }

    private bool TMPCanDisplayText(TextMeshProUGUI tmp, string text)
    {
        // Passing true to HasCharacter also searches the font's fallback assets; an empty string
        // passes, and one character missing from all of them sends the whole message to the
        // fallback Text.
        TMP_FontAsset font = tmp.font;
        foreach (char c in text)
        {
            if (!font.HasCharacter(c, true))
                return false;
        }

        return true;
    }

    // This method is needed because we need to refresh the time stamp whenever we change the language in player profile
    public void TimeStampRefresh()
    {
        // The active header shows which layout Initialize chose, and with it which time label to
        // rewrite.
        if (MainUserHeader.activeSelf)
            MainUserChatTime.text = TimeUtility.FormatDateTime(m_DateTime);
        else
            OtherUserChatTime.text = TimeUtility.FormatDateTime(m_DateTime);
    }
}
