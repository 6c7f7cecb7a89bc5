using System.Collections.Generic;
using UnityEngine;

namespace TorsaNix.Network.ScalableServer.Chat
{
    /// <summary>
    /// An interpreter of the chat prefab, registered with the chat for the three steps. This one
    /// leaves the messages sent and typed as they are, and gives the received entries that no
    /// interpreter placed yet its cell prefab.
    /// </summary>
    public class Interpreter : MonoBehaviour, ISendingInterpreter, IReceptionInterpreter, IMessageTypingInterpreter
    {
        [SerializeField] private GameObject _tableViewCellPrefab = null;

        public virtual string Interpret(string message, int codeSystem, int broadcastCode, List<int> recipientIds)
        {
            return message;
        }

        public virtual void Interpret(ChatEntry entry)
        {
            if (entry.TableViewCellPrefab == null)
            {
                entry.TableViewCellPrefab = _tableViewCellPrefab;
            }
        }

        public virtual string InterpretTyping(string message)
        {
            return message;
        }
    }
}
