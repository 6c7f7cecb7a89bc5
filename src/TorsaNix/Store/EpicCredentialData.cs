namespace TorsaNix.Store
{
    using UnityEngine;


    /// <summary>
    /// Epic credential data.
    /// </summary>
    [CreateAssetMenu(menuName = "EpicStore/New Credential Data")]
    public class EpicCredentialData : ScriptableObject
    {
        /// <summary>
        /// Product Id from Epic Games Online Service.
        /// </summary>
        public string m_ProductId;
        /// <summary>
        /// Sandbox Id from Epic Games Online Service
        /// </summary>
        public string m_SandboxId;
        /// <summary>
        /// Deployment Id from Epic Games Online Service
        /// </summary>
        public string m_DeploymentId;
        /// <summary>
        /// Client Id from Epic Games Online Service
        /// </summary>
        public string m_ClientId;
        /// <summary>
        /// Client secret from Epic Games Online Service
        /// </summary>
        public string m_ClientSecret;
        /// <summary>
        /// The name of the product
        /// </summary>
        public string m_ProductName = "Terraforming Mars";
        /// <summary>
        /// The version of the product
        /// </summary>
        public string m_ProductVersion = "1.4000.0";
    }
}
