/*
 * Conversion rates between resources and MegaCredits, with two lookups by resource type that log
 * an error and return 0 for any type they do not handle.
 */
using UnityEngine;
[System.Serializable]
public class TM_ConversionDataSet
{
	public int SteelToMegaCredit = 2;
	public int TitaniumToMegaCredit = 3;
	public int PlantConversionQuantity;
	public int HeatToMegaCredit = 1;
	public int HeatConversionQuantity;
	public int MicrobeToMegaCredit = 2;


	/// <summary>
	/// Gives the MegaCredit value of one unit of the resource; Plant has no case here and falls to
	/// the error branch.
	/// </summary>
	public int GetMegaCreditConversionByResourceType(EResourceType aResourceType)
	{
		switch (aResourceType)
		{
			case EResourceType.Heat:
				return HeatToMegaCredit;

			case EResourceType.Steel:
				return SteelToMegaCredit;

			case EResourceType.Titanium:
				return TitaniumToMegaCredit;

			case EResourceType.Microbe:
				return MicrobeToMegaCredit;

			default:
				Debug.LogError("Requested MC conversion quantity for resource that is not allowed for conversion (" + aResourceType + ")");
				return 0;
		}
	}

	/// <summary>
	/// Steel and Titanium return their MegaCredit rates, so for them quantity and rate are the same
	/// field; Microbe has no case here and returns 0 with an error.
	/// </summary>
	public int GetConversionQuantityByResourceType(EResourceType aResouceType)
	{
		switch (aResouceType)
		{
			case EResourceType.Plant:
				return PlantConversionQuantity;

			case EResourceType.Heat:
				return HeatConversionQuantity;

			case EResourceType.Steel:
				return SteelToMegaCredit;

			case EResourceType.Titanium:
				return TitaniumToMegaCredit;

			default:
				Debug.LogError("Requested conversion quantity for resource that is not allowed for conversion (" + aResouceType + ")");
				return 0;
		}
	}
}
