/*
 * Owns one production resource entry per EResourceType member marked with
 * TM_ProductionResourceAttribute, found by reflection at construction, each with a minimum
 * production taken from an optional limit list. The indexer and typed properties read entries from
 * the dictionary, and UpdateResources applies batched quantity or production increments from
 * ResourceInformation records. Other helpers find the lowest and highest production values and set
 * or reset all entries at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using LorvaTor;

public class TM_PlayerResourceDataBank : BaseData
{
	#region Properties
	/// <summary>
	/// Only attribute-marked types are added, so any other type throws KeyNotFoundException here.
	/// </summary>
	public TM_PlayerProductionResourceData this[EResourceType aResourceType] => GetResourceByType(aResourceType);
	public TM_PlayerProductionResourceData MegaCredits => this[EResourceType.MegaCredit];
	public TM_PlayerProductionResourceData Steel => this[EResourceType.Steel];
	public TM_PlayerProductionResourceData Titanium => this[EResourceType.Titanium];
	public TM_PlayerProductionResourceData Plant => this[EResourceType.Plant];
	public TM_PlayerProductionResourceData Energy => this[EResourceType.Energy];
	public TM_PlayerProductionResourceData Heat => this[EResourceType.Heat];
	#endregion

	#region Fields
	private Dictionary<EResourceType, TM_PlayerProductionResourceData> m_Resources = new Dictionary<EResourceType, TM_PlayerProductionResourceData>();
	#endregion

	#region Constructors
	public TM_PlayerResourceDataBank()
	{
		CreateData(new List<TM_PlayerResourceLimit>());
	}

	public TM_PlayerResourceDataBank(List<TM_PlayerResourceLimit> aProductionLimits)
	{
		CreateData(aProductionLimits);
	}
	#endregion

	public void CreateData(List<TM_PlayerResourceLimit> aProductionLimits)
	{
		var typeOfAttribute = typeof(TM_ProductionResourceAttribute);
		// Keeps enum fields that carry the attribute and turns their constant values back into
		// EResourceType; Dictionary.Add throws on a repeated key, so this can fill an instance
		// only once.
		foreach (var field in typeof(EResourceType).GetFields().Where(field => field.GetCustomAttributes(typeOfAttribute, false).Any()).Select(field => (EResourceType) field.GetRawConstantValue()).ToArray())
		{
			var data = new TM_PlayerProductionResourceData(field, GetProductionValue(field, aProductionLimits));
			m_Resources.Add(data.ResourceType, data);
		}
	}

	protected override BaseData Copy()
	{
		// The new bank already holds entries built with no limits; DeepCopy then works on them
		// from m_Resources.
		var copy = new TM_PlayerResourceDataBank();
		copy.m_Resources.DeepCopy(m_Resources);
		return copy;
	}

	public TM_PlayerProductionResourceData GetResourceByType(EResourceType aResourceType)
	{
		return m_Resources[aResourceType];
	}

	/// <summary>
	/// Returns every type tied for the smallest production; e.g. productions 1, 0, 0 give the last
	/// two types, and an empty bank gives an empty list.
	/// </summary>
	public List<EResourceType> GetLowestProductions()
	{
		List<EResourceType> result = new List<EResourceType>();
		int lowestProductionValue = int.MaxValue;
		foreach (var iter in m_Resources)
		{
			if (iter.Value.ProductionQuantity < lowestProductionValue)
			{
				result.Clear();
				result.Add(iter.Key);

				lowestProductionValue = iter.Value.ProductionQuantity;
			}
			else if (iter.Value.ProductionQuantity == lowestProductionValue)
			{
				result.Add(iter.Key);
			}
		}
		return result;
	}

	public int GetHighestProductionValue()
	{
		// An empty bank returns int.MinValue.
		int highestProductionValue = int.MinValue;
		foreach (var iter in m_Resources)
		{
			if (iter.Value.ProductionQuantity > highestProductionValue)
			{
				highestProductionValue = iter.Value.ProductionQuantity;
			}
		}
		return highestProductionValue;
	}

	/// <summary>
	/// The first limit matching the type wins; a null list or no match gives a minimum of 0.
	/// </summary>
	private int GetProductionValue(EResourceType aResourceType, List<TM_PlayerResourceLimit> aProductionLimits)
	{


		if (aProductionLimits != null)
		{
			for (int i = 0; i < aProductionLimits.Count; i++)
			{
				TM_PlayerResourceLimit resourceLimit = aProductionLimits[i];

				if (aResourceType == resourceLimit.Resource)
					return resourceLimit.ProductionMin;
			}
		}

		return 0;
	}

	public void UpdateResources(List<ResourceInformation> aResourceIncrements)
	{
		for (int i = 0; i < aResourceIncrements.Count; i++)
		{
			var resInfo = aResourceIncrements[i];
			// ResourceType is cast straight to EResourceType, so the numeric values must line up;
			// a type not in the bank throws from the dictionary.
			var resType = (EResourceType) resInfo.ResourceType;
			if (resInfo.IsProdResource)
			{
				m_Resources[resType].IncrementProductionQuantityValue(resInfo.Quantity);
			}
			else
			{
				m_Resources[resType].IncrementQuantityValue(resInfo.Quantity);
			}
		}
	}

	/// <summary>
	/// Sets production directly, without checking it against each entry's minimum.
	/// </summary>
	public void SetAllStartingProductionResourceValue(int aStartingProductionResourceValue)
	{
		foreach (var iter in m_Resources)
		{
			iter.Value.SetProductionQuantityValue(aStartingProductionResourceValue);
		}
	}

	/// <summary>
	/// Sets stock to 0 but leaves production untouched; each entry that changes raises its event.
	/// </summary>
	public void ResetAllQuantityValues()
	{
		foreach (var iter in m_Resources)
		{
			iter.Value.SetQuantityValue(0);
		}
	}
}

/// <summary>
/// Serializable entry giving a resource's minimum production for the bank's constructor.
/// </summary>
[Serializable]
public class TM_PlayerResourceLimit
{
	public EResourceType Resource;
	public int ProductionMin;
}
