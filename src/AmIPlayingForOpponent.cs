/*
 * State-machine condition that caches the current game's info between Begin and End. It is
 * satisfied when the local player is the user allowed to play but is not the current player.
 */
using LorvaTor.StateMachine;
using UnityEngine;

public class AmIPlayingForOpponent : USerializableCondition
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
    int tmpMyPlayerLocalId = m_GameInfo.GetMyPlayerLocalId();
    return (tmpMyPlayerLocalId == m_GameInfo.UserAllowedToPlayLocalID) && m_GameInfo.CurrentPlayerLocalId != tmpMyPlayerLocalId;
  }
}
