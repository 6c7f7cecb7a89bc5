/*
 * Agent that marks a player seat as human-controlled.
 */
using Object = UnityEngine.Object;


namespace LorvaTor.EltaVio
{
	public class HumanAgent : BaseAgent
	{
		public HumanAgent(Player aOwner) : base(aOwner)
		{
		}
	}
}
