/*
 * Pairs a synchronized and a local System.Random and lets their state be saved and restored.
 * PushStash clones both onto a stack shared by every instance, and PopStash copies the top entry
 * back into whichever instance calls it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using LorvaTor;
using UnityEngine;


public class RandomGeneratorService
{
  /// <summary>
  /// Static, so a push on one instance can be popped into another; nested pushes come back in
  /// last-in-first-out order.
  /// </summary>
  static Stack<RandomGeneratorService> s_stashedRng = new Stack<RandomGeneratorService>();

  public System.Random SynchronizedRandom { get; private set; }
  public System.Random LocalRandom { get; private set; }

  public RandomGeneratorService()
  {

  }

  public RandomGeneratorService(RandomGeneratorService aSource)
  {
    DeepCopy(aSource);
  }

  public RandomGeneratorService(int aSeed)
  {
    // Both use the same seed, so they start with identical sequences until their draws diverge.
    SynchronizedRandom = new System.Random(aSeed);
    LocalRandom = new System.Random(aSeed);
  }

  public void DeepCopy(RandomGeneratorService aSource)
  {
    SynchronizedRandom = RandomExtension.Clone(aSource.SynchronizedRandom);
    LocalRandom = RandomExtension.Clone(aSource.LocalRandom);
  }

  public void PushStash()
  {
    RandomGeneratorService tmpRandomStash = new RandomGeneratorService();
    tmpRandomStash.DeepCopy(this);

    s_stashedRng.Push(tmpRandomStash);
  }

  public void PopStash()
  {
    // Popping with nothing stashed leaves the current generators unchanged.
    if (s_stashedRng.Count > 0)
    {
      DeepCopy(s_stashedRng.Pop());
    }
  }
}
