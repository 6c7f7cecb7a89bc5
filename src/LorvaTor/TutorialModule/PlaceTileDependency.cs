/*
 * Completes when player PlayerLocalID places a tile of type m_Type, as reported by
 * PlaceTilePlayerAction's static event.
 */
using UnityEngine;

namespace LorvaTor.TutorialModule
{
	public class PlaceTileDependency : TutorialDependency
	{
		public int PlayerLocalID;
		[SerializeField]
		private EGridTileType m_Type;
		protected override void Initialize()
		{
			PlaceTilePlayerAction.OnTilePlaced += OnTilePlaced;
		}

		public override void Cease()
		{
			PlaceTilePlayerAction.OnTilePlaced -= OnTilePlaced;
		}

		private void OnTilePlaced(int aPlayerLocalID, EGridTileType aTileType)
		{
			// Tiles of another type or by another player are ignored.
			if (aPlayerLocalID == PlayerLocalID && aTileType == m_Type)
			{
				IsSatisfied = true;
			}
		}
	}
}
