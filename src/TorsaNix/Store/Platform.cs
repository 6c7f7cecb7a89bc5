using UnityEngine;

namespace TorsaNix.Store
{
	/// <summary>
	/// The base class for all platform specialization classes
	/// </summary>
	public abstract class Platform : MonoBehaviour
	{
		/// <summary>
		/// Platform subclasses override this, and the base reports NONE.
		/// </summary>
		public virtual EPlatformType PlatformType
		{
			get
			{
				return EPlatformType.NONE;
			}
		}
	}
}
