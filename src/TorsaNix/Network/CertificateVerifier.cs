using UnityEngine;
using UnityEngine.Networking;
using System.Security.Cryptography.X509Certificates;

namespace TorsaNix.Network
{
	public class CertificateVerifier : CertificateHandler 
	{  
		private string[] _publicKeys;
		public bool isValid { get; protected set; }

		public CertificateVerifier(string[] publicKeys) 
		{
			_publicKeys = publicKeys;
		}
		
		protected override bool ValidateCertificate(byte[] certificateData) 
		{
			// Reset first so a result from an earlier certificate never carries over.
			isValid = false;
		
			// build certificate from data
			var certificate = new X509Certificate2(certificateData);
	 
			// build public key string
			string publicKey = certificate.GetPublicKeyString();

			// check keys
			foreach (string key in _publicKeys)
			{
				// compare key to build key
				if (publicKey == key) 
				{
					isValid = true;
					break;
				}
				// remove SHA256 header from build key
				// if shorter than 11 characters then is not SHA256
				else if (key.Length >= 11 && publicKey == key.Remove(0,11)) 
				{
					isValid = true;
					break;
				}
			}
			
			return isValid;
		}
	}
}
