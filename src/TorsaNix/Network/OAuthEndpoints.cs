using UnityEngine;

namespace TorsaNix.Network
{
	/// <summary>
	/// Callback when the authentication process is finished.
	/// </summary>
	/// <param name="authError">The authentication error.</param>
	public delegate void OAuthCallback(OAuthError authError);

	/// <summary>
	/// Delegate that will be called by the SDK when the SSO authentication has succeeded. 
	/// It will then re-launch the previous action. Eg: Get User
	/// </summary>
	public delegate void OnSSOSucceeded();

	/// <summary>
	/// Delegate that authenticate with a login and a password
	/// </summary>
	/// <param name="login">The email or the pseudo of the player.</param>
	/// <param name="password">The password.</param>
	public delegate void SSOAuthenticate(string login, string password, OAuthCallback onComplete);

	/// <summary>
	/// Delegate that abort the authentication process
	/// </summary>
	public delegate void AbortSSO();

	/// <summary>
	/// Delegate that allow the user to authenticate. Use a specific game UI to enter his nordadex information.
	/// </summary>
	/// <param name="authenticate">The authenticate action, so that the client can call it.</param>
	/// <param name="successCallback">The optional success callback. 
	/// If non null, the client will be responsible to call it once the authentication using Connect or SignUp has succeeded.</param>
	/// <param name="abortCallback">The abort callback</param>
	/// <param name="connectPath">Redirect to this connect page</param>
	public delegate void SSOHandler(SSOAuthenticate authenticate, OnSSOSucceeded successCallback, AbortSSO abortCallback, string connectPath);

	/// <summary>
	/// Enum to tell on which environment your system must be connected to
	/// </summary>
	public enum ScalableServerEnvironment
	{
        /// <summary>
        /// Members take 0, 1 and 2 by position; if the value is stored as a number, reordering or
        /// inserting members changes what it means.
        /// </summary>
        Staging,
        Production,
        Beta
    }

	/// <summary>
	/// Data stored in the scriptable object
	/// </summary>
	[System.Serializable]
	public struct RestAPIClientCredentials
	{
        /// <summary>
        /// Unity serializes these public fields by name, so renaming one drops the value already
        /// saved in the asset. Each entry pairs one client ID and secret with one platform.
        /// </summary>
        public RuntimePlatform runtimePlatform;
		public string ClientId;
		public string ClientSecret;
	}
}
