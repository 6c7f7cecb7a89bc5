/*
 * Chat panel for either the lobby or one game: it subscribes to server chat events, requests the
 * message history and turns each received entry into a ChatNode. Entries for another game id are
 * dropped; the rest go into a queue that Update drains a few at a time, instantiating nodes,
 * hiding senders on the ignore list and scrolling to the newest message. Initialize must run
 * before anything shows, and OnDestroy unsubscribes only if it did. Entering the lobby clears
 * every node and pending entry, and Reinitialize does the same before requesting history again.
 */
using TorsaNix.Network.ScalableServer.Chat;
using TorsaNix.Foundation;
using LorvaTor;
using LorvaTor.Audio;
using LorvaTor.EltaVio;
using LorvaTor.Localization;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class ChatController : MonoBehaviour
{
    /// <summary>
    /// Entries waiting to become nodes; filled by OnChatMessageReceived and emptied by Update.
    /// </summary>
    Queue<ChatEntryRaw> m_QueuedMessages = new Queue<ChatEntryRaw>();

    /// <summary>
    /// Nodes created so far, in arrival order; walked for timestamp refreshes and destroyed by
    /// ClearMessageList.
    /// </summary>
    List<ChatNode> m_ChatMessages = new List<ChatNode>();

    public Button SendButton = null;

    [Header("Prefabs")]
    public GameObject ChatNodePrefab = null;

    [Header("Containers")]
    public Transform ChatNodesContainer = null;
    public ScrollRect ChatScrollRect = null;

    [Header("Input Fields")]
    public TMP_InputField MessageInputField = null;

    const int MAX_NUMBER_OF_CHAT_MESSAGES_ADDED_DURING_ONE_FRAME = 5;
    float m_LastChatUserAdded = 0.0f;
    const float TIME_NEXT_CHAT_USER = 0.01f;
    float m_HandleOffset = 0f;

    bool m_IsInitialized = false;
    bool m_IsGameChat = false;

    long m_GameId = 0;

    public Action OnNewMessageReceived = null;

    public void Initialize(long aGameID)
    {
        m_GameId = aGameID;
        // A game id above 0 selects game chat, where every live message plays the chat sound
        // instead of only friends' messages.
        m_IsGameChat = m_GameId > 0;
        
        MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.ChatMessageReceived += OnChatMessageReceived;
        CoreApplication.Instance.ScalableServerManager.LobbyWorkflow.EnteredLobby += OnLobbyEnteredHandler;

        // Which history is requested depends on whether the connection has current game details,
        // not on aGameID.
        if (MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.Persistence.CurrentGameDetails != null)
            MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GetGameChatMessageHistory(-1);
        else
            MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GetLobbyChatMessageHistory();

        LocalizationInterface.OnLanguageChanged += ChatLanguageProfileReset;

        m_IsInitialized = true;
    }

    public void Reinitialize()
    {
        ClearMessageList();

        if (MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.Persistence.CurrentGameDetails != null)
            MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GetGameChatMessageHistory(-1);
        else
            MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GetLobbyChatMessageHistory();
    }

    public void OnDestroy()
    {
        if (!m_IsInitialized)
            return;

        if (MonoSingleton<AsmodeeManager>.IsInstantiated)
        {
            MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.ChatMessageReceived -= OnChatMessageReceived;
            CoreApplication.Instance.ScalableServerManager.LobbyWorkflow.EnteredLobby -= OnLobbyEnteredHandler;
        }

        LocalizationInterface.OnLanguageChanged -= ChatLanguageProfileReset;
    }

    public void OnInputStartFocus(TMP_InputField aInputField)
    {
        TouchScreenKeyboard.Open(aInputField.text, TouchScreenKeyboardType.ASCIICapable);
        MessageInputField.keyboardType = TouchScreenKeyboardType.ASCIICapable;
    }

    public void Update()
    {
        if (!m_IsInitialized)
            return;

        // At most 5 entries become nodes per frame, so a large history spreads over several
        // frames; for example, 12 queued entries take frames of 5, 5 and 2.
        for (int i = 0; i < MAX_NUMBER_OF_CHAT_MESSAGES_ADDED_DURING_ONE_FRAME; i++)
        {
            if (m_QueuedMessages.Count == 0)
                break;

            ChatNode chatNode = Instantiate(ChatNodePrefab).GetComponent<ChatNode>();
            chatNode.transform.SetParent(ChatNodesContainer, true);

            // Scale and local z are reset because SetParent with true keeps the world transform.
            chatNode.transform.localScale = Vector3.one;
            chatNode.transform.SetAsLastSibling();

            RectTransform rt = chatNode.GetComponent<RectTransform>();
            rt.anchoredPosition3D = new Vector3(rt.anchoredPosition3D.x, rt.anchoredPosition3D.y, 0f);

            chatNode.Initialize(m_QueuedMessages.Dequeue());
            m_ChatMessages.Add(chatNode);

            VerifyChatMessage(chatNode);

            // The new node is the last sibling, and a normalized position of 0 is the bottom, so
            // the view follows the newest message.
            StartCoroutine(SetVerticalPosition(0f));
        }

        if (SendButton != null)
            SendButton.interactable = MonoSingleton<AsmodeeManager>.Instance.IsAuthenticatedCachedValue;

        //We look if we pressed the return key and answer as if the user clicked on the button.
        if (Input.GetKeyDown(KeyCode.Return))
            OnSendMessageButtonTriggered();
    }

    IEnumerator SetVerticalPosition(float pos)
    {
        // Waits one frame so the position is set after the new node has joined the layout.
        yield return null;
        ChatScrollRect.verticalNormalizedPosition = pos;
        ChatScrollRect.verticalScrollbar.value = pos;
    }

    void ChatLanguageProfileReset(string aLanguage)
    {
        foreach (ChatNode node in m_ChatMessages)
            node.TimeStampRefresh();
    }

    void VerifyChatMessages()
    {
        foreach (ChatNode node in m_ChatMessages)
            VerifyChatMessage(node);
    }

    void VerifyChatMessage(ChatNode aChatNode)
    {
        bool necessityForReveal = true;
        //if we hide message for person in the ignore list
        if (MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.IgnoreList.Exists(p => p.DowPlayer.WWWId == aChatNode.ChatEntry.GlobalPlayerID))
            necessityForReveal = false;
        aChatNode.gameObject.SetActive(necessityForReveal);
    }

    bool VerifyChatMessage(int aPlayerId)
    {
        //if we hide message for person in the ignore list
        if (MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.IgnoreList.Exists(p => p.DowPlayer.WWWId == aPlayerId))
            return false;
        return true;
    }

    void OnLobbyEnteredHandler()
    {
        ClearMessageList();
    }

    void ClearMessageList()
    {
        if(m_ChatMessages != null)
        {
            // Runs from the end and skips nodes already destroyed by Unity, which compare equal to
            // null.
            for(int i = m_ChatMessages.Count - 1; i >= 0 ; i--)
            {
                // we prevent the case where we launch reinitialize at the start of a tm ingame and we launch at the same time
                // reconnect player info, because player info weehh reinitialisze the connexion to the lobby.
                if (m_ChatMessages[i] == null || m_ChatMessages[i].gameObject == null)
                    continue;
                Destroy(m_ChatMessages[i].gameObject);
            }
        }

        // A new queue drops entries still waiting, so they never become nodes.
        m_QueuedMessages = new Queue<ChatEntryRaw>();
        // To avoid the race, it's verified if we have something to delete to print false error log
        if (m_ChatMessages != null)
            m_ChatMessages.Clear();
    }

    void OnChatMessageReceived(ChatEntryRaw aNewEntry, bool fromHistory)
    {        
        if (aNewEntry == null)
            return;

        // Any entry whose GameId differs from this panel's id is ignored completely.
        if (aNewEntry.GameId != m_GameId)
            return;

        // The sound plays only for live messages, and then only in game chat or when the sender is
        // a friend.
        if (!fromHistory && (m_IsGameChat || MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.IsFriend(aNewEntry.GlobalPlayerID)))
            AudioInterface.PlaySound("SFX_CHAT_MESSAGE");

        // Ignored senders are still queued; their node is hidden once created, and they raise no
        // OnNewMessageReceived.
        m_QueuedMessages.Enqueue(aNewEntry);

        if (VerifyChatMessage(aNewEntry.GlobalPlayerID) && OnNewMessageReceived != null && !fromHistory)
            OnNewMessageReceived();
    }

    public void OnSendMessageButtonTriggered()
    {
        if (!string.IsNullOrEmpty(MessageInputField.text) && MonoSingleton<AsmodeeManager>.Instance.IsAuthenticatedCachedValue)
        {
            // Game chat needs both an online game and being in it; otherwise the text goes to the
            // lobby channel.
            if (MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GameInfo.IsOnline && MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.IsInGame)
                MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.SendGameChatMessage(MessageInputField.text, m_GameId);
            else
                MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.SendLobbyChatMessage(MessageInputField.text);

            MessageInputField.text = "";
            AudioInterface.PlaySound("SFX_CHAT_SEND");
        }
    }
}
