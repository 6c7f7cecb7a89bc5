/*
 * A list row for one game that colours its label by state. In-game rows are cyan once the game has
 * started and blue before that, selected rows are yellow, and all other rows are black.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using LorvaTor;
using LorvaTor.EltaVio;

public class AsmodeeGameElement : GenericListElement
{
	public Text TextField;
	private bool m_Selected;
	private bool m_InGame;

	public void SetInfo(object aInstance, string aMethod, object[] aParams, string aText)
	{
		SetInfo(aInstance, aMethod, aParams);
		TextField.text = aText;
	}

	public override void SetSelected(bool aSelected)
	{
		m_Selected = aSelected;
		// The in-game colour takes priority over selection, so base.SetSelected is skipped in this
		// case while the selection flag is still recorded.
		if (m_Selected && m_InGame)
			return;
		TextField.color = aSelected ? Color.yellow : Color.black;
		base.SetSelected(aSelected);
	}


	public void SetInGame(long aInGameId)
	{
		// The row counts as in game when its first stored parameter equals the given game id.
		m_InGame = (long)GetParam(0) == aInGameId;
		var c = Color.black;
		if (m_InGame)
		{
			c = MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.IsInGameStarted ? Color.cyan : Color.blue;
		}
		else if (m_Selected)
		{
			c = Color.yellow;
		}
		TextField.color = c;
	}
}
