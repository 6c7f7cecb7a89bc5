/*
 * Base agent holding the player that owns it.
 */
using Object = UnityEngine.Object;


namespace LorvaTor.EltaVio
{
	public class BaseAgent
	{
		protected Player _Owner;

		public BaseAgent(Player aOwner)
		{
			_Owner = aOwner;
		}
	}
}
