/*
 * At Awake, keeps its GameObject active only if the store manager knows the configured extension
 * and that extension is marked IsProd.
 */
using TorsaNix.Utils;
using UnityEngine;

namespace TorsaNix.Store
{
	public class ActiveDependingOnExtension : MonoBehaviour
	{
		[SerializeField]
		EGameExtension Extension;

		private void Awake()
		{
			this.gameObject.SetActive(TMStoreManagerHelper.GetExtension(StoreManager.Instance, Extension) != null && TMStoreManagerHelper.GetExtension(StoreManager.Instance, Extension).IsProd);
		}

	}
}
