/*
 * Drives the chat UI: it lists the chat's entries in a table view, sends typed, broadcast and
 * premade messages, and shows the chat, COPPA or connecting panel. Assigning a chat swaps the
 * notification observers and interpreters over to it and requests its history. Init subscribes to
 * authentication and lobby events, and OnDestroy removes them. The history and entry notifications
 * reload the table or insert one cell, and the view scrolls to the bottom each time.
 */
using System.Collections.Generic;
using TorsaNix.Foundation;
using TorsaNix.Network.ScalableServer;
using TorsaNix.Network.ScalableServer.Chat;
using TorsaNix.Utils;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace TorsaNix.UserInterface
{
	public class ChatContentController : MonoBehaviour, ITableViewDataSource
	{
		#region Private Enums
		private enum ContentType
		{
			Chat         = 0,
			COPPA        = 1,
			Connecting   = 2,
		}
		#endregion
		
		#region Events - Editor
		[SerializeField] private TableView      _tableView  = null;
		
		[Space]
		[SerializeField] private TMP_InputField _inputField = null;
		#endregion

		#region Events - Inspector
		[Space]
		[SerializeField] private GameObject _chatContent        = null;
		[SerializeField] private GameObject _coppaContent       = null;
		[SerializeField] private GameObject _notConnectedContent = null;
		
		[Space]
		[SerializeField] private List<Interpreter> _interpreters = null;
		#endregion
		
		#region Private Properties
		private ContentType? _displayedContent = null;
		/// <summary>
		/// Activates exactly the panel that matches the value; null hides all three.
		/// </summary>
		private ContentType? DisplayedContent
		{
			get { return _displayedContent; }
			set
			{
				_displayedContent = value;
				bool isChatDisplayed       = _displayedContent.HasValue && _displayedContent.Value == ContentType.Chat;
				bool isCOPPADisplayed      = _displayedContent.HasValue && _displayedContent.Value == ContentType.COPPA;
				bool isConnectingDisplayed = _displayedContent.HasValue && _displayedContent.Value == ContentType.Connecting;
				if (_chatContent != null)        { _chatContent.SetActive(isChatDisplayed); }
				if (_coppaContent != null)       { _coppaContent.SetActive(isCOPPADisplayed); }
				if (_notConnectedContent != null) { _notConnectedContent.SetActive(isConnectingDisplayed); }
			}
		}
		#endregion

		#region Public Properties
		private Chat _chat = null;
		/// <summary>
		/// Works with null too: observers are always removed and interpreters unregistered from the
		/// old chat, and then only a non-null chat is set up.
		/// </summary>
		public Chat Chat
		{
			get { return _chat; }
			set
			{
				// notification
				var notificationCenter = CoreApplication.Instance.NotificationCenter;
				notificationCenter.RemoveObserver(this, ChatHistoryReceivedNotification.Identifier);
				notificationCenter.RemoveObserver(this, ChatEntryReceivedNotification.Identifier);
				
				// interpreter
				if (_chat != null)
				{
					foreach (var interpreter in _interpreters)
					{
						_chat.UnregisterReceptionInterpreter(interpreter);
						_chat.UnregisterSendingInterpreter(interpreter);
						_chat.UnregisterTypingInterpreter(interpreter);
					}
				}
				
				// update model
				_chat = value;
				
				// refresh
				if (_chat != null)
				{
					// clear
					_chat.Clear();
					// The new chat is cleared first, so the table shows no rows until its history
					// arrives.
					if (isActiveAndEnabled) { _tableView.ReloadData(); }

					// add observer
					notificationCenter.AddObserver(this, ChatHistoryReceivedNotification.Identifier, ChatHistoryReceived, _chat);
					// The chat is passed along with each observer, so notifications are tied to
					// this chat.
					notificationCenter.AddObserver(this, ChatEntryReceivedNotification.Identifier, ChatEntryReceived, _chat);
					
					// add interpreter
					foreach (var interpreter in _interpreters)
					{
						// Each interpreter is registered for reception, sending and typing; the
						// setter unregisters all three again before the next chat.
						_chat.RegisterReceptionInterpreter(interpreter);
						_chat.RegisterSendingInterpreter(interpreter);
						_chat.RegisterTypingInterpreter(interpreter);
					}
					
					// refresh
					_chat.RefreshHistory();
				}
				// Runs for null as well, which shows the connecting panel.
				UpdateDisplayedContent();
			}
		}
		#endregion
		
		#region Private Properties
		/// <summary>
		/// Zero when no chat is assigned, so the table stays empty.
		/// </summary>
		private int ChatEntriesCount => _chat?.EntriesCount ?? 0;
		#endregion
		
		#region Private Fields
		/// <summary>
		/// Set just before this controller writes the field's text, so the next value change is not
		/// interpreted again.
		/// </summary>
		private bool _lockInputFieldInterpretation = false;
		#endregion

		#region Public Methods
		/// <summary>
		/// A user under COPPA gets only the COPPA panel: no data source, input behaviour or
		/// subscriptions are set up.
		/// </summary>
		public void Init(bool userUnderCOPPA)
		{
			// coppa popup
			if (userUnderCOPPA)
			{
				DisplayedContent = ContentType.COPPA;
				return;
			}
			
			// reset
			DisplayedContent = null;
			
			// dataSource
			_tableView.DataSource   = this;
			
			// modify behaviour
			ModifyInputFieldOnEndEditBehaviour.ModifyBehaviour(_inputField);

			// notification
			var notificationCenter = CoreApplication.Instance.NotificationCenter;
			// These notifications come from other UI, for example ChatCodeButton.Send for premade
			// sentences.
			notificationCenter.AddObserver(this, NewMessageForChatControllerNotification.Identifier, MessageNotification);
			notificationCenter.AddObserver(this, NewPremadeSentenceForChatControllerNotification.Identifier, PremadeMessageNotification);
			
			// observe connexion state
			var scalableServerManager   = CoreApplication.Instance.ScalableServerManager;
			var authenticationWorkflow = scalableServerManager.AuthenticationWorkflow;
			// Each of the four events re-evaluates which panel to show.
			authenticationWorkflow.Authenticated   += UpdateDisplayedContent;
			authenticationWorkflow.DeAuthenticated += UpdateDisplayedContent;
			var lobbyWorkflow = scalableServerManager.LobbyWorkflow;
			lobbyWorkflow.EnteredLobby += UpdateDisplayedContent;
			lobbyWorkflow.ExitedLobby  += UpdateDisplayedContent;
			
			UpdateDisplayedContent();
		}
		
		/// <summary>
		/// Skipped while the application quits; otherwise every subscription from Init is removed
		/// and the chat is released through the Chat setter.
		/// </summary>
		private void OnDestroy()
		{
			// check
			if (CoreApplication.IsQuitting)                               { return; }
			
			// notification
			var notificationCenter = CoreApplication.Instance.NotificationCenter;
			notificationCenter.RemoveObserver(this, NewMessageForChatControllerNotification.Identifier);
			notificationCenter.RemoveObserver(this, NewPremadeSentenceForChatControllerNotification.Identifier);
			
			var scalableServerManager  = CoreApplication.Instance.ScalableServerManager;
			var authenticationWorkflow = scalableServerManager.AuthenticationWorkflow;
			authenticationWorkflow.Authenticated   -= UpdateDisplayedContent;
			authenticationWorkflow.DeAuthenticated -= UpdateDisplayedContent;
			var lobbyWorkflow = scalableServerManager.LobbyWorkflow;
			lobbyWorkflow.EnteredLobby -= UpdateDisplayedContent;
			lobbyWorkflow.ExitedLobby  -= UpdateDisplayedContent;
			
			// chat
			Chat = null;
		}
		
		/// <summary>
		/// Shows the chat only when a chat exists and the user is authenticated, and then only for
		/// a game chat or while in the lobby. Every other case shows the connecting panel.
		/// </summary>
		private void UpdateDisplayedContent()
		{
			var scalableServerManager = CoreApplication.Instance.ScalableServerManager;
			if (_chat != null &&
				scalableServerManager.AuthenticationWorkflow.AuthenticationState == AuthenticationState.Authenticated)
			{
				if (_chat.GameId != null)
				{
					DisplayedContent = ContentType.Chat;
				}
				else if (scalableServerManager.LobbyWorkflow.LobbyState == LobbyState.InLobby)
				{
					DisplayedContent = ContentType.Chat;
				}
				else
				{
					DisplayedContent = ContentType.Connecting;
				}
			}
			else
			{
				DisplayedContent = ContentType.Connecting;
			}
		}
		
		private void SendMessage(string message, int broadCastCode = 0)
		{
			_chat.SendMessage(message, broadCastCode, 0);
		}
		
		private void SendMessage(int code)
		{
			// A premade code goes out as text "CodeSystem " followed by the code, for example
			// "CodeSystem 7" for code 7.
			_chat.SendMessage("CodeSystem " + code, 0, code);
		}
		#endregion
		
		#region Editor Methods
		public void OnSendMessageButtonClicked()
		{
			var message = _inputField.text;
			OnInputFieldEndEdit(message);
		}
		
		/// <summary>
		/// Ignores empty or whitespace-only text, clears the field before sending, and reselects it
		/// so typing can go on.
		/// </summary>
		public void OnInputFieldEndEdit(string message)
		{
			// check
			if (string.IsNullOrWhiteSpace(message)){ return; }
			
			// clear
			_inputField.text = string.Empty;
			
			// send
			SendMessage(message);
			
			// auto attach cursor
			_inputField.Select();
		}

		/// <summary>
		/// Lets the chat's interpreters rewrite the text as it is typed, then moves the caret by
		/// the change in length.
		/// </summary>
		public void OnInputFieldValueChanged(string message)
		{
			if (_lockInputFieldInterpretation)
			{
				_lockInputFieldInterpretation = false;
				return;
			}
			
			// The length is taken before interpreting, so the caret shift below is the length
			// difference.
			int oldLength = message.Length;
			string newMessage = _chat.InterpretMessage(message);
			
			if (string.Equals(newMessage, message))
			{
				return;
			}
			
			// Set before assigning the text, so the value change this causes returns early instead
			// of being interpreted twice.
			_lockInputFieldInterpretation = true;
			
			_inputField.text = newMessage;
			// For example, "ab" becoming "abcd" moves the caret 2 forward; a shorter result moves
			// it back.
			_inputField.stringPosition += newMessage.Length - oldLength;
		}
		#endregion
		
		#region Notification Methods
		private void MessageNotification(Foundation.Notification notification)
		{
			// The cast is not checked, so this handler relies on being registered only for this
			// notification type.
			var sendMessageNotification = notification as NewMessageForChatControllerNotification;
			SendMessage(sendMessageNotification.Message, sendMessageNotification.BroadCastCode);
			
			// auto attach cursor
			_inputField.Select();
		}

		private void PremadeMessageNotification(Foundation.Notification notification)
		{
			var sendPremadeMessageNotification = notification as NewPremadeSentenceForChatControllerNotification;
			SendMessage(sendPremadeMessageNotification.Code);
			
			// auto attach cursor
			_inputField.Select();
		}
		#endregion

		#region ChatDelegate Methods
		/// <summary>
		/// Reloads all rows and scrolls so the last entry is at the bottom; it does nothing while
		/// inactive.
		/// </summary>
		private void ChatHistoryReceived(Foundation.Notification notification)
		{
			if (!isActiveAndEnabled)
			{
				return;
			}
			
			_tableView.ReloadData();
			
			// auto scroll down to bottom
			if (ChatEntriesCount > 0)
			{
				_tableView.FocusOnCellAtIndex(ChatEntriesCount-1, TableView.CellAnchor.Bottom, false);
			}
		}
		
		private void ChatEntryReceived(Foundation.Notification notification)
		{
			if (!isActiveAndEnabled)
			{
				return;
			}
			
			var chatEntry = (notification as ChatEntryReceivedNotification).Entry;
			// The cell is inserted at the entry's position in the chat's list, which need not be
			// the end.
			int index     = _chat.Entries.IndexOf(chatEntry);

			_tableView.InsertCellAtIndexAndFocusOnIt(index, TableView.CellAnchor.Bottom, false);
		}
		#endregion

		#region ITableViewDataSource implementation
		public int GetNumberOfCellsInTableView(TableView tableView)
		{
			return ChatEntriesCount;
		}
		
		/// <summary>
		/// The height is computed by the entry's own prefab from the interpreted text and the
		/// table's content width, so rows can differ in height.
		/// </summary>
		public float GetHeightForCellIndexInTableView(TableView tableView, int index)
		{
			var entry = _chat.EntryAtIndex(index);
			return entry.TableViewCellPrefab.GetComponent<IChatMessage>().
				ComputePreferredHeight(entry.TextInterpreted, tableView.ContentWidth);
		}
		
		/// <summary>
		/// Each entry can name a different prefab; reuse is keyed by that prefab's reuse
		/// identifier, and a miss instantiates a new copy.
		/// </summary>
		public TableViewCell GetCellForIndexInTableView(TableView tableView, int index)
		{
			// retrieve entry
			ChatEntry entry = _chat.EntryAtIndex(index);
			TableViewCell prefab = entry.TableViewCellPrefab.GetComponent<TableViewCell>();
			
			// ChatMessage
			IChatMessage cell = tableView.GetReusableCell(prefab.ReuseIdentifier) as IChatMessage;
			if (cell == null)
			{
				cell = Object.Instantiate<GameObject>(entry.TableViewCellPrefab).GetComponent<IChatMessage>();
			}
			
			// fill
			cell.SetText(entry.TextInterpreted, entry.DateTimeInterpreted, entry.PlayerNameInterpreted);
			
			// return
			return cell as TableViewCell;
		}
		#endregion
	}
}
