// Stand-in for Unity IAP's receipt validator (UnityEngine.Purchasing.Security): the game only builds one.
namespace UnityEngine.Purchasing.Security
{
    public class CrossPlatformValidator
    {
        public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId) { }
    }
}
