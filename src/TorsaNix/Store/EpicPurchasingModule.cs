using System.Collections.Generic;

namespace TorsaNix.Store
{
    public class EpicPurchasingModule : PurchasingModule
    {
        #region CONSTRUCTOR

        /// <summary>
        /// IDOveride reaches the store only through Configure, which passes m_IDOverride to
        /// SetOverides.
        /// </summary>
        public EpicPurchasingModule(Dictionary<string, string> IDOveride) : base(IDOveride) { }

        #endregion

        #region PUBLIC

        /// <summary>
        /// Configure the store
        /// </summary>
        public override void Configure()
        {
            // We have to create a gameobject on which to attach the MonoBehaviour.
            UnityEngine.GameObject moduleHost = new UnityEngine.GameObject("EpicStore");
            // Configure creates a new GameObject and EpicStore each time it runs, so calling it
            // twice leaves two store hosts behind.
            Store = moduleHost.AddComponent<EpicStore>();
            ((EpicStore)Store).SetOverides(m_IDOverride);
            RegisterStore("Epic", Store);
        }
        #endregion
    }
}
