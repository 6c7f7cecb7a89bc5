/*
 * Restricts which cards the tutorial offers by publishing its configured card-id lists through
 * static fields that other code can read while IsActive is true. If the target screen is already
 * shown at step start, it also pushes the lists into that screen directly and completes. Cease
 * resets IsActive and clears the static lists.
 */
using System.Collections.Generic;
using LorvaTor.ScreenModule;
using UnityEngine;

namespace LorvaTor.TutorialModule
{
	[System.Serializable]
	public class ForceCardAvailableDependency : TutorialDependency
	{
		[SerializeField] private List<int> m_AvailableCardIds = new List<int>();
		[SerializeField] private List<int> m_SelectedCardIds = new List<int>();
		[SerializeField] private EScreen m_ScreenToUpdate;

		/// <summary>
		/// Static state is shared by all instances: the latest Initialize's lists win, and any
		/// Cease clears them for all.
		/// </summary>
		public static bool IsActive = false;
		public static List<int> AvailableCardIDs = new List<int>();
		public static List<int> SelectableCardIDs = new List<int>();
		protected override void Initialize()
		{
			IsActive = true;
			// Copies, so clearing the statics in Cease leaves the serialized lists intact.
			AvailableCardIDs = new List<int>(m_AvailableCardIds);
			SelectableCardIDs = new List<int>(m_SelectedCardIds);
			// Only when the screen is already open does the step get forced and satisfied here.
			if (MonoSingleton<ScreenManager>.Instance.IsScreenShown(m_ScreenToUpdate))
			{
				ForceSelection();
			}
		}

		public override void Cease()
		{
			IsActive = false;
			AvailableCardIDs.Clear();
			SelectableCardIDs.Clear();
		}
		
		private void ForceSelection()
		{
			// Satisfied is set before the screen update, and also for screen types the switch does
			// not handle.
			IsSatisfied = true;
			switch (m_ScreenToUpdate)
			{
				case EScreen.CardSelectionScreen:
					var selectionScreen = MonoSingleton<ScreenManager>.Instance.GetScreen(m_ScreenToUpdate) as CardSelectionScreen;
					selectionScreen.ForceAvailableCards(new List<int>(m_AvailableCardIds), new List<int>(m_SelectedCardIds));
					break;
				case EScreen.ExpandPlayerCardsScreen:
					var expandCardScreen = MonoSingleton<ScreenManager>.Instance.GetScreen(m_ScreenToUpdate) as ExpandPlayerCardsScreen;
					// Expects at least one selected id; the first one becomes the forced
					// selection.
					expandCardScreen.ForceSelection(m_SelectedCardIds[0]);
					break;
			}
		}

		/// <summary>
		/// Returns the serialized list itself, so a caller's changes alter this dependency's
		/// configuration.
		/// </summary>
		public List<int> GetAvailableCardIds()
		{
			return m_AvailableCardIds;
		}
	}
}
