/*
 * Screen panel that shows or hides itself by activating its GameObject; subclasses override
 * ShowPanel to refresh their content.
 */
using LorvaTor.ScreenModule;
using UnityEngine;

public class TogglePanel : BaseScreen
{
	public virtual void ShowPanel(bool aValue) { gameObject.SetActive(aValue); }
}
