/*
 * Contract for a player selection UI: check, add, remove, clear or highlight selected players,
 * with a settable SelectedPlayersUpdated callback.
 */
using System;

namespace TorsaNix.UserInterface
{
	public interface IPlayerListPicker
	{
		Action SelectedPlayersUpdated { get; set; }
		bool CanSelectPlayer(com.zenmerix.Player player);
		void AddPlayerToSelection(com.zenmerix.Player player);
		void RemovePlayerFromSelection(com.zenmerix.Player player);
		void RemoveAllPlayersFromSelection();
		bool IsPlayerInSelection(com.zenmerix.Player player);
		void HighlightPlayerInSelection(com.zenmerix.Player player);
	}
}
