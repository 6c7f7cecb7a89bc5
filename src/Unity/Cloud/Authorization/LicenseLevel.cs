namespace Unity.Cloud.Authorization
{
	/// <summary>
	/// The license level associated with the authenticated user.
	/// </summary>
	public enum LicenseLevel
	{
		/// <summary>
		/// The current user does not have a license. This active when the user is not
		/// signed in or currently offline.
		/// </summary>
		None = 0,
		/// <summary>
		/// Personal license.
		/// </summary>
		Personal = 10,
		/// <summary>
		/// Plus license.
		/// </summary>
		Plus = 20,
		/// <summary>
		/// Pro license.
		/// </summary>
		Pro = 30
	}
}
