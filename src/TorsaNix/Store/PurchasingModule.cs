/*
 * Base Unity IAP module that carries a product-id-to-store-id override table for the Store it
 * creates; subclasses must override Configure, since the base version throws.
 */
using System.Collections.Generic;
using UnityEngine.Purchasing.Extension;
using System;

namespace TorsaNix.Store
{
	public abstract class PurchasingModule : AbstractPurchasingModule
	{
		public Store Store;
		protected Dictionary<string, string> m_IDOverride;

		public Dictionary<string, string> StoreID { get => m_IDOverride; }

		public PurchasingModule(Dictionary<string, string> IDOveride) : base()
		{
			this.m_IDOverride = IDOveride;
		}

		public override void Configure()
		{
			throw new Exception("Configure has not implemented in " + this.GetType().Name);
		}
    }
}
