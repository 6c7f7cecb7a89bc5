using System;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;
using com.zenmerix.@async;
using TorsaNix.Foundation;

namespace TorsaNix.Network.ScalableServer.Chat
{
	//handle message typing before sending to the server
	public interface ISendingInterpreter
	{
		/// <summary>
		/// The returned string is what gets sent, so an implementation can rewrite or tag the
		/// message here.
		/// </summary>
		String Interpret(string message, int codeSystem, int broadcastCode, List<int> recipientIds);
	}

	//handle message reception from the server
	public interface IReceptionInterpreter
	{
		void Interpret(ChatEntry entry);
	}

	//handle message typing before adding it in the history
	public interface IMessageTypingInterpreter
	{
		/// <summary>
		/// The result is what enters the history, so returning the input keeps the text as typed.
		/// </summary>
		string InterpretTyping(String message);
	}
}
