/*
 * Hosts the in-game chat inside a CanvasGroup that is shown or hidden by its alpha,
 * interactability and raycast blocking. Initialize creates the chat controller for the current
 * game and subscribes to new messages. New messages raise OnUnreadMessageReceive only while the
 * chat is hidden. ShowChat raises the same event when the chat opens.
 */
using System;
using LorvaTor;
using LorvaTor.EltaVio;
using UnityEngine;

public class InGameChatScreen : MonoBehaviour
{
    [Header("References")]
    [SerializeField] private CanvasGroup m_CanvasGroup;
    [SerializeField] private ChatController m_ChatController;
    [SerializeField] private Transform m_ChatContainer;

    public Action OnUnreadMessageReceive;
    /// <summary>
    /// The runtime instance created from the serialized prefab field above, whose name differs only
    /// in letter case.
    /// </summary>
    private ChatController m_chatController;

    public void Initialize()
    {
        m_chatController = Instantiate(m_ChatController, m_ChatContainer);
        m_chatController.Initialize(AsmodeeManager.Instance.ServerConnectionHandler.Persistence.CurrentGameDetails.GameId);
        m_chatController.OnNewMessageReceived += OnNewMessageReceived;

        HideChat();
    }

    private void OnDisable()
    {
        if (m_chatController != null)
        {
            // Unsubscribes only from the instance created in Initialize; nothing is subscribed
            // before that.
            m_chatController.OnNewMessageReceived -= OnNewMessageReceived;
        }
    }

    public void Refresh()
    {
        // Relies on Initialize having created m_chatController.
        m_chatController.Reinitialize();

        HideChat();
    }

    private void OnNewMessageReceived()
    {
        // Any alpha other than exactly 1 counts as hidden.
        if (m_CanvasGroup.alpha != 1)
            OnUnreadMessageReceive?.Invoke();
    }

    public void ShowChat()
    {
        m_CanvasGroup.alpha = 1;
        m_CanvasGroup.interactable = m_CanvasGroup.blocksRaycasts = true;
        OnUnreadMessageReceive?.Invoke();
    }

    public void HideChat()
    {
        m_CanvasGroup.alpha = 0;
        m_CanvasGroup.interactable = m_CanvasGroup.blocksRaycasts = false;
    }
}
