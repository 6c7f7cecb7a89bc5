/*
 * Holds game variant settings; the lookup returns the first match by variant type, or null.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameVariantDataSet : ScriptableObject {
	public List<GameVariantDataInfo> GameVariantDataInfos = new List<GameVariantDataInfo>();

	public GameVariantDataInfo GetGameVariantDataInfoByID(EGameVariant aGameVariantID) {
		return GameVariantDataInfos.Find(gv => gv.VariantType == aGameVariantID);
	}
}
