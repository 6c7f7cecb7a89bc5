/*
 * Shows an OnTilePlacedEffect: the tile type that triggers it, a red border when its target is not
 * Self, and its gained effects through a nested effect controller.
 */
using UnityEngine;

/// <summary>
/// Configures the UI for cards that have a <see cref="OnTilePlacedEffect" />.
/// </summary>
public class OnTilePlacedEffectUI : BaseCardEffectUI
{
	[SerializeField]
	private CardEffectController m_CardEffectController;
	
	[SerializeField]
	private CardTileUI m_CardTile;
	
	[SerializeField]
	private GameObject m_RedBorder;
	
	public override void ConfigureCardEffectUI(TM_CardEffect cardEffect)
	{
		OnTilePlacedEffect onTilePlacedEffect = cardEffect as OnTilePlacedEffect;
		if (onTilePlacedEffect == null)
		{
			return;
		}
		
		m_RedBorder.SetActive(onTilePlacedEffect.Target != ECardTarget.Self);
		
		m_CardTile.SetTile(onTilePlacedEffect.TileType);
		
		m_CardEffectController.ConfigureEffects(onTilePlacedEffect.GainedEffects);
	}
}
