/*
 * Composite state that forwards Begin, Update and End to each contained state in list order, so
 * they all run as one state.
 */
using System.Collections.Generic;
using LorvaTor.StateMachine;
using UnityEngine;
using UnityEngine.Serialization;

[System.Serializable]
public class UnionState : USerializableState
{
  public List<USerializableState> States;

  public override void Begin(IServiceProvider aServiceProvider)
  {
    for (int i = 0; i < States.Count; i++)
    {
      States[i].Begin(aServiceProvider);
    }
  }

  public override void Update()
  {
    for (int i = 0; i < States.Count; i++)
    {
      States[i].Update();
    }
  }

  public override void End()
  {
    for (int i = 0; i < States.Count; i++)
    {
      States[i].End();
    }
  }
}
