/*
 * Holds one optional snapshot of game data, event index, player ID and random-number service.
 * Consume hands it over and clears it, so a second Consume returns null unless a new stash is set.
 */
using System.Runtime.CompilerServices;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using LorvaTor;
using UnityEngine;

public class StashGameDataService
{
  public StashedGameData CurrentStash;

  public StashedGameData Consume()
  {
    StashedGameData tmpStash = CurrentStash;
    CurrentStash = null;
    return tmpStash;
  }

  #region Nested type: StashedGameData
  public class StashedGameData
  {
    public int GameStateEventIndex;
    public TM_GameData GameData;
    public int PlayerID;
    public RandomGeneratorService RNGService;
  }
  #endregion
}
