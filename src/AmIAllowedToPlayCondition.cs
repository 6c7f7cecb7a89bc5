/*
 * State-machine condition that caches the current game's info in Begin and asks it, on each check,
 * whether the local user may play; End drops the cached reference.
 */
using LorvaTor.StateMachine;
using UnityEngine;

[System.Serializable]
[CreateAssetMenu(menuName = "State Machine/Condition/" + nameof(AmIAllowedToPlayCondition))]
public class AmIAllowedToPlayCondition : USerializableCondition
{
  TM_GameInfo m_GameInfo;
  public override void Begin(IServiceProvider aServiceProvider)
  {
    m_GameInfo = aServiceProvider.GetCurrentGame().GameInfo;
  }

  public override void End()
  {
    m_GameInfo = null;
  }

  public override bool IsSatisfied()
  {
    return m_GameInfo.AmIAllowedToPlay();
  }
}
