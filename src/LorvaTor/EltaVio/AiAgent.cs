/*
 * Agent that marks a player seat as AI-controlled.
 */
using Object = UnityEngine.Object;

using static TorsaNix.Network.ScalableServer.GameWorkflow;

namespace LorvaTor.EltaVio
{
	public class AiAgent : BaseAgent
	{
		public AiAgent(Player aOwner) : base(aOwner)
		{
		}
	}
}
