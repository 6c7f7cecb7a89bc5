/*
 * Holds two flags, one for actions and one for game state, which callers set separately; the
 * service counts as synchronized only when both are true, and Desynchronize clears both.
 */
using System.Runtime.CompilerServices;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using LorvaTor;
using UnityEngine;

public class OnlineSynchronizationService
{
  public bool IsActionSynchronized { get; set; }
  public bool IsGameStateSynchronized { get; set; }

  public bool IsSynchronized { get { return IsGameStateSynchronized && IsActionSynchronized; } }

  public void Desynchronize()
  {
    IsActionSynchronized = false;
    IsGameStateSynchronized = false;
  }
}
