/*
 * Pairs a tutorial popup placement type with its popup.
 */
using System;
[Serializable]
public struct PopupByType
{
	public ETutorialPopupType PopupType;

	public TutorialPopup Popup;
}
