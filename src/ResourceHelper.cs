/*
 * Finds and sets resource entries keyed by resource type plus production flag; the comparer uses
 * the same key for equality and hashing.
 */
using System.Collections.Generic;
using System.Linq;
using RentaBex.WelviNor.Plugin.Domain.GameState;

public static class ResourceHelper {
	/// <summary>
	/// Overwrites a matching entry's quantity rather than adding to it, or appends a new entry.
	/// Entries added only through this method therefore stay unique per key.
	/// </summary>
	public static void AddOrUpdate(this ICollection<ResourceInformation> aSelf, EResourceType aResourceType, bool aIsProd, int aQuantity) {
		ResourceInformation res = aSelf.GetResource(aResourceType, aIsProd);
		if(res != null) {
			res.Quantity = aQuantity;
		} else {
			res = new ResourceInformation((int)aResourceType, aIsProd, aQuantity);
			aSelf.Add(res);
		}
	}

	/// <summary>
	/// Linear scan that returns the first match, or null.
	/// </summary>
	public static ResourceInformation GetResource(this ICollection<ResourceInformation> aSelf, EResourceType aResourceType, bool aIsProd) {
		int requestedResourceType = (int)aResourceType;

		for(int i = 0, imax = aSelf.Count(); i < imax; i++) {
			ResourceInformation res = aSelf.ElementAt(i);

			if(res.IsProdResource == aIsProd && res.ResourceType == requestedResourceType) {
				return res;
			}
		}
		return null;
	}
}

public class ResourceInformationTypeComparer : IEqualityComparer<ResourceInformation> {
	public bool Equals(ResourceInformation x, ResourceInformation y) {
		return (x.IsProdResource == y.IsProdResource) &&
			   (x.ResourceType == y.ResourceType);
	}

	public int GetHashCode(ResourceInformation obj) {
		// Unchecked lets the multiply-and-add wrap on overflow instead of throwing.
		unchecked {
			return ((17 * 12473) + obj.ResourceType) * 12473 + obj.IsProdResource.GetHashCode();
		}
	}
}
