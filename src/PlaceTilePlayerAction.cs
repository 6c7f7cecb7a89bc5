/*
 * Implements the player action that puts one tile on the hex board, whether it is chosen by touch,
 * applied from a recorded GameActionEvent, or picked by the AI. AskUserForInput highlights the
 * eligible slots and then waits for a touch. When exactly one slot is eligible and it needs a
 * zoom, it moves the camera and places the tile on that slot without a touch. Either way, the
 * chosen slot is written into the action event and the end-of-play callback runs.
 * HandleGameActionEvent then applies that event: it updates the board visuals and grid data,
 * grants the megacredit bonus for adjacent water and the slot's own bonuses, and notifies
 * OnTilePlaced, queuing the work on a DOTween Sequence unless the game is reloading. The fields
 * hasAutoZoomed and positionBeforeZoomingIn connect the zoom-in done while asking with the
 * zoom-out done after placement.
 */
using Eppy;
using System.Collections.Generic;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using TorsaNix.Utils;
using DG.Tweening;
using LorvaTor;
using LorvaTor.Localization;
using LorvaTor.InputModule;
using LorvaTor.ScreenModule;
using System;
using System.Linq;
using UnityEngine;

public abstract class PlaceTilePlayerAction : PlayerAction
{
    /// <summary>
    /// Static and shared by every instance, and never cleared in this class. While a tutorial is
    /// active and the list is not empty, these IDs are highlighted instead of the slots the
    /// placement rule allows.
    /// </summary>
    public static List<int> TutorialForcedIds = new List<int> ();

    public bool IsHellasOceanAction;

    /// <summary>
    /// Time in seconds (DOTween durations are in seconds) used both as the pause before placement
    /// animations and as the duration of each camera move.
    /// </summary>
    private const float SEQUENCE_DELAY = 0.5f;

    /// <summary>
    /// This field, together with _TilePlacementRule, decides which slots GetTilesByRule returns.
    /// Only the AddTileAction constructor sets them; the other constructors leave their default
    /// values.
    /// </summary>
    protected EGridTileType _GridTileType;
    protected ETilePlacementRules _TilePlacementRule;
    protected TilePlacementController _TilePlacementController;
    
    /// <summary>
    /// Set to true from a queued sequence callback once a zoom-in has finished.
    /// HandleGameActionEvent reads it to decide whether to append a zoom-out, and
    /// AutoZoomOutSequence sets it back to false at its end.
    /// </summary>
    private bool hasAutoZoomed;
    /// <summary>
    /// The camera target position captured just before zooming in; AutoZoomOutSequence moves the
    /// camera back to it.
    /// </summary>
    private Vector3 positionBeforeZoomingIn;

    public static event Action<PlaceTilePlayerAction> OnBeginAskForTilePlacement;
    public static event Action<PlaceTilePlayerAction> OnEndAskForTilePlacement;
    /// <summary>
    /// A public static delegate field rather than an event, so any code can assign or replace it.
    /// It is invoked with the player's local ID and this action's _GridTileType, not with the tile
    /// type stored in the event.
    /// </summary>
    public static Action<int, EGridTileType>   OnTilePlaced;

    /// <summary>
    /// The continuation handed to the heat payment screen; it finishes the placement once the
    /// payment is done.
    /// </summary>
    private Action m_OnHeatPayed;
    /// <summary>
    /// -1 means that no slot is fixed yet. Together with m_IsTileIDUnset, it changes only when the
    /// tile-ID constructor finds tile info.
    /// </summary>
    private int m_TileID              = -1;
    private bool m_IsTileIDUnset = true;

    /// <summary>
    /// Every constructor goes through this one, so each action owns a TilePlacementController bound
    /// to its player and to itself.
    /// </summary>
    public PlaceTilePlayerAction(int playerID) : base(playerID)
    {
        _TilePlacementController = new TilePlacementController(playerID, this);
    }

    public PlaceTilePlayerAction(int playerID, AddTileAction addTileAction) : this(playerID)
    {
        _TilePlacementRule = addTileAction.TilePlacementRules;
        _GridTileType      = addTileAction.TileType;
    }

    /// <summary>
    /// Turns each bonus on a fixed slot into child actions in advance. For example, a slot with
    /// Card 2 and Steel 1 produces a DrawCardPlayerAction for 2 cards and an
    /// IncreaseResourcePlayerAction for 1 steel in stock. An ID of -1 makes TryGetTileInfo fail,
    /// which leaves the ID unset and adds no children.
    /// </summary>
    public PlaceTilePlayerAction(int playerID, int tileID) : this(playerID)
    {
        TupleLH<HexagonalBoardTile, TM_GridSlotTileData> TileInfo;
        if (TryGetTileInfo(tileID, out TileInfo))
        {
            foreach (KeyValuePair<EBonusType, int> kvp in TileInfo.Item2.GetPlacementBonusesCounts ())
            {
                // This flag is always false here, so the resource bonuses go to stock and never to
                // production.
                bool isProductionBonus = false;

                switch (kvp.Key)
                {
                    case EBonusType.Card:
                        DrawCardPlayerAction drawCardAction = new DrawCardPlayerAction(playerID, kvp.Value);
                        AddChildAction(drawCardAction);
                        break;

                    case EBonusType.Steel:
                    case EBonusType.Titanium:
                    case EBonusType.Plant:
                    case EBonusType.Heat:
                        EResourceType resourceType = BonusTypeHelper.GetCorrespondingResourceType(kvp.Key);
                        IncreaseResourcePlayerAction incResourceAction = new IncreaseResourcePlayerAction(playerID, resourceType, isProductionBonus, kvp.Value);
                        AddChildAction(incResourceAction);
                        break;

                    case EBonusType.Temperature:
                        IncreaseGlobalParameterPlayerAction incGlobalParameterAction = new IncreaseGlobalParameterPlayerAction(playerID, EGlobalParameter.TemperatureLevel, kvp.Value);
                        AddChildAction(incGlobalParameterAction);
                        break;

                    case EBonusType.WaterTile:
                        // A water bonus becomes a nested ocean-placement action built by the
                        // factory, which needs its own slot choice.
                        PlaceTilePlayerAction placeTileAction = PlayerActionFactory.CreatePlaceTilePlayerAction(EGridTileType.Ocean, playerID);
                        AddChildAction(placeTileAction);
                        break;

                    case EBonusType.Cost:
                        // A Cost bonus is queued as a negative megacredit change; for example,
                        // Cost 3 becomes -3 megacredits.
                        IncreaseResourcePlayerAction decResourceAction = new IncreaseResourcePlayerAction(playerID, EResourceType.MegaCredit, false, -kvp.Value);
                        AddChildAction(decResourceAction);
                        break;
                }
            }

            // Clearing m_IsTileIDUnset makes PlaceTile skip GiveTilePlacementBonus, because the
            // child actions above already carry those bonuses.
            m_TileID           = tileID;
            m_IsTileIDUnset = false;
        }
    }

    #region GameAction
    /// <summary>
    /// Input is needed only when three conditions all hold: the event has no tile ID yet (-1), the
    /// location is neither Phobos Space Haven nor Ganymede Colony, and, for Noctis City, the board
    /// actually has a Noctis City element. For example, an event with TileID 12 returns false
    /// whatever its location.
    /// </summary>
    public override bool RequireInputToCompleteAction(GameActionEvent gameActionEvent)
    {
        EGridTileLocationName tileLocationName = (EGridTileLocationName)gameActionEvent.TilePlacement.TileLocationName;

        return
            gameActionEvent.TilePlacement.TileID == -1 &&
            !(tileLocationName == EGridTileLocationName.PhobosSpaceHaven ||
              tileLocationName == EGridTileLocationName.GanymedeColony) &&
            (tileLocationName != EGridTileLocationName.NoctisCity ||
              GameManager.Instance.Game.GameData.BoardData.GetGridElementByLocationName(EGridTileLocationName.NoctisCity) != null);
    }

    public override GameActionEvent CreateActionEventSpecific()
    {
        // m_TileID may still be -1 here; the chosen slot is filled in later by UpdateActionEvent.
        return new GameActionEvent(PlayerID, GameManager.Instance.Game.GameInfo.UserAllowedToPlayLocalID, (int)EActionType.PlaceTile)
        {
            TilePlacement = new TilePlacementInfo(m_TileID, (int)_GridTileType)
        };
    }

    public override void AskUserForInput(Action callback)
    {
        AsmoLogger.Info("PlayerAction", "Place tile player action is asking for input for player " + PlayerID);

        // The callback is stored before anything else because FinalizePlaceTile consumes it,
        // possibly much later, after the touch or the heat payment.
        SetEndOfPlayCallback(callback);

        // Highlight all available tiles slots
        List<int> highlightedTileSlots = HighlightAllAvailableTilesForPlacement();

        // if auto-zoom sequence is possible, ask user for tile placement at the end
        Sequence autoZoomSequence;
        // The zoom path applies only when the highlight list has exactly one slot and that slot
        // requires a zoom. After the camera move, the chain subscribes to input, sets the flag,
        // and places on that single tile automatically.
        if (TryGetAutoZoomToMoonSequence(highlightedTileSlots, out autoZoomSequence))
        {
            HexagonalBoardTile boardTile = GameManager.Instance.Game.Board.GetTileByID(highlightedTileSlots[0]);
            // The tile is fetched and checked now, when the sequence is built, not when it plays.
            // If the check fails, the method returns without subscribing to input.
            if (boardTile == null || !boardTile.IsHighlighted ())
                return;

            autoZoomSequence.AppendQueuedCallback(AskUserForTilePlacement)
                            .AppendQueuedCallback(() => { hasAutoZoomed = true; })
                            .AppendQueuedCallback(() => PlaceTile(boardTile));
        }
        else
        {
            AskUserForTilePlacement();
        }
    }

    /// <summary>
    /// The touch handler stays subscribed until PlaceTile(HexagonalBoardTile) removes it, so every
    /// ask is expected to end in exactly one placement.
    /// </summary>
    private void AskUserForTilePlacement()
    {
        // allow to place a tile on the highlighted slot
        InputManager.Instance.OnTouchUpTrigger += HandleOnTouchUpEvent;
        if (OnBeginAskForTilePlacement != null)
        {
            OnBeginAskForTilePlacement(this);
        }
    }

    protected override bool EvaluateCanPlayActionSpecific()
    {
        TM_GameBoardData boardData = GetEvaluableGameData().BoardData;
        // The action is playable when at least one slot on the evaluable board data matches the
        // rule and tile type.
        return _TilePlacementController.GetTilesByRule(_TilePlacementRule, boardData, _GridTileType).Any();
    }

    /// <summary>
    /// Applies a recorded placement. With TileID -1 nothing is placed and the callback runs at
    /// once. When the game is not reloading, all steps go on a Sequence, with a 0.5 s lead-in
    /// unless animations are skipped. While reloading, no Sequence exists and every step runs
    /// immediately.
    /// </summary>
    public override void HandleGameActionEvent(GameActionEvent gameActionEvent, Action callback)
    {
        TM_Game game = GameManager.Instance.Game;
        TupleLH<HexagonalBoardTile, TM_GridSlotTileData> tileInfo;

        if (!TryGetTileInfo(gameActionEvent.TilePlacement.TileID, out tileInfo))
        {
            if (callback != null)
            {
                callback();
            }

            AsmoLogInfoAction(AsmoLogger.Severity.Info, " Callback " + (callback != null?"is called":"isn't called"));

            return;
        }

        AsmoLogInfoAction(AsmoLogger.Severity.Info, " Place tile " + (EGridTileType)gameActionEvent.TilePlacement.TileType + " on id " + gameActionEvent.TilePlacement.TileID);

        Sequence animationSequence = null;

        // Do not show animations if opponent has finished playing their turn or the application has been told to skip animations
        bool IsOpponent = GameManager.Instance.Game.GameInfo.GetPlayerWithLocalId(PlayerID).IsOpponent();
        // Because the branch below runs only when the game is not reloading, the only effect this
        // value has there is the skip setting.
        bool isReloadingOrSkipping = game.GameFlow.IsReloadingGame || ApplicationManager.Instance.Configuration.Settings.ShouldSkipAnimation(IsOpponent);
        if (!game.GameFlow.IsReloadingGame)
        {
            animationSequence = DOTween.Sequence();

            if (!isReloadingOrSkipping)
            {
                animationSequence.AppendInterval(SEQUENCE_DELAY);
            }

            PlaceTile(gameActionEvent, tileInfo, animationSequence);

            // The zoom-out is queued after the placement steps, so the camera returns only after
            // the bonus animations.
            if (hasAutoZoomed)
            {
                animationSequence.Append(AutoZoomOutSequence());
            }
        }
        else
        {
            PlaceTile(gameActionEvent, tileInfo, animationSequence);
        }

        if (callback != null)
        {
            if (animationSequence != null)
            {
                // Queuing the callback makes the caller resume only after the whole animation has
                // played.
                animationSequence.AppendQueuedCallback(callback.Invoke);
            }
            else
            {
                callback();
            }

            AsmoLogInfoAction(AsmoLogger.Severity.Info, " Callback " + (callback != null ? "is called" : "isn't called"));
        }
    }

    /// <summary>
    /// Only the board and grid change itself is queued. The bonus helpers below change resource
    /// data immediately and queue just their animations. So the water bonus is counted before the
    /// new tile is in the grid data whenever a Sequence is used.
    /// </summary>
    private void PlaceTile(GameActionEvent gameActionEvent, TupleLH<HexagonalBoardTile, TM_GridSlotTileData> tileInfo, Sequence animationSequence)
    {
        EGridTileType tileType = (EGridTileType)gameActionEvent.TilePlacement.TileType;

        // Place tile
        if (animationSequence != null)
        {
            animationSequence.AppendQueuedCallback(() => PlaceTile(gameActionEvent.PlayerLocalID, tileType, tileInfo.Item1, tileInfo.Item2));
        }
        else
        {
            PlaceTile(gameActionEvent.PlayerLocalID, tileType, tileInfo.Item1, tileInfo.Item2);
        }

        // Reserved slots give neither the adjacent-water bonus nor the slot bonuses.
        if (tileType != EGridTileType.ReservedForPlayer)
        {
            // Animate bonuses from adjacent water tiles
            GiveAdjacentWaterTileBonus(gameActionEvent.PlayerLocalID, tileInfo.Item1, animationSequence);

            // Animate tile placement bonuses
            if (m_IsTileIDUnset)
            {
                GiveTilePlacementBonus(gameActionEvent.PlayerLocalID, tileInfo.Item2, animationSequence);
            }
        }

        // Notify tile has been placed
        if (OnTilePlaced != null)
        {
            if (animationSequence != null)
            {
                animationSequence.AppendQueuedCallback(() => OnTilePlaced(gameActionEvent.PlayerLocalID, _GridTileType));
            }
            else
            {
                OnTilePlaced(gameActionEvent.PlayerLocalID, _GridTileType);
            }
        }
    }

    /// <summary>
    /// Ocean and Flooding tiles are both shown as ocean. Every other type is tinted with the main
    /// color of the player's color. The visuals are updated first, then the grid data, and then the
    /// static tile-placed event is raised.
    /// </summary>
    public void PlaceTile(int playerLocalID, EGridTileType tileType, HexagonalBoardTile tile, TM_GridSlotTileData tileData)
    {
        if (tileType == EGridTileType.Ocean || tileType == EGridTileType.Flooding)
        {
            tile.SetAsOceanTile();
        }
        else
        {
            TM_PlayerBoardData playerBoardData = GameManager.Instance.Game.GameData.GetPlayerBoardData(playerLocalID);
            PlayerColorDefinition colorValues = GameManager.Instance.DataSet.ColorBank.GetPlayerColorDefinition(playerBoardData.PlayerColor);

            tile.SetAsTileType(tileType, colorValues.MainColor, playerLocalID);
        }

        // Update tile data
        tileData.PlaceTile(new TM_GridTileData(tileType, playerLocalID));
        TM_GridSlotTileData.RaiseTilePlacedEvent(tileData);
    }

    /// <summary>
    /// Adds the megacredits earned from adjacent water tiles. A bonus of 0 returns before touching
    /// data or animation. For example, a bonus of 2 adds 2 MC, animates the tray only if it is
    /// showing this player, animates the tab, and then pauses 0.25 s. Data uses playerLocalID while
    /// the HUD calls use PlayerID.
    /// </summary>
    public void GiveAdjacentWaterTileBonus(int playerLocalID, HexagonalBoardTile tile, Sequence animationSequence)
    {
        TM_Game game = GameManager.Instance.Game;
        int mcBonus = game.GameData.GetMCBonusFromAdjacentWaterTiles(tile);

        if (mcBonus == 0)
        {
            return;
        }

        // Data
        TM_PlayerProductionResourceData mcBankData = game.GameData.GetPlayerBoardData(playerLocalID).ResourceBank[EResourceType.MegaCredit];
        mcBankData.IncrementQuantityValue(mcBonus);

        // Animations
        if (animationSequence != null)
        {
            if (game.HUD.PlayerTray.IsCurrentlyDisplayingPlayer(PlayerID))
            {
                animationSequence.Append(game.HUD.PlayerTray.GetResourceAnimationSequence(EResourceType.MegaCredit, false, mcBankData.Quantity, mcBonus));
            }

            animationSequence.Append(game.HUD.PlayerTabs.GetResourceQuantityChangeSequence(PlayerID, EResourceType.MegaCredit, false, mcBonus));
            animationSequence.AppendInterval(0.25f);
        }
    }

    /// <summary>
    /// The mirror of GiveAdjacentWaterTileBonus: it negates the same bonus and subtracts it, with
    /// the same tray and tab animations but no trailing pause.
    /// </summary>
    public void RemoveAdjacentWaterTileBonus(int playerLocalID, HexagonalBoardTile tile, Sequence animationSequence)
    {
        TM_Game game = GameManager.Instance.Game;
        int mcBonus = -game.GameData.GetMCBonusFromAdjacentWaterTiles(tile);

        if (mcBonus == 0)
        {
            return;
        }

        // Data
        TM_PlayerProductionResourceData mcBankData = game.GameData.GetPlayerBoardData(playerLocalID).ResourceBank[EResourceType.MegaCredit];
        mcBankData.IncrementQuantityValue(mcBonus);

        // Animations
        if (animationSequence != null)
        {
            if (game.HUD.PlayerTray.IsCurrentlyDisplayingPlayer(PlayerID))
            {
                animationSequence.Append(game.HUD.PlayerTray.GetResourceAnimationSequence(EResourceType.MegaCredit, false, mcBankData.Quantity, mcBonus));
            }

            animationSequence.Append(game.HUD.PlayerTabs.GetResourceQuantityChangeSequence(PlayerID, EResourceType.MegaCredit, false, mcBonus));
        }
    }

    /// <summary>
    /// Applies each bonus of the slot directly to the player's data and queues its animation when a
    /// Sequence is given. Any ocean-placement children are removed first, because the WaterTile
    /// case below adds a fresh one.
    /// </summary>
    public void GiveTilePlacementBonus(int playerLocalID, TM_GridSlotTileData tileData, Sequence animationSequence)
    {
        TM_Game game = GameManager.Instance.Game;
        TM_PlayerBoardData playerBoardData = game.GameData.GetPlayerBoardData(playerLocalID);
        Dictionary<EBonusType, int> bonusCounts = tileData.GetPlacementBonusesCounts();

        // Trash child ocean placement actions because bonus is now applied
        RemoveChildAction<PlaceOceanTilePlayerAction>();

        foreach (KeyValuePair<EBonusType, int> kvp in bonusCounts)
        {
            bool isProductionBonus = false;

            switch (kvp.Key)
            {
                case EBonusType.Card:
                    // No cards are drawn during the final plant conversion phase. When the action
                    // deck is empty, a popup is shown instead (not while reloading) and no card is
                    // given.
                    if (game.GameFlow.CurrentPhase == EStateMachine.FinalPlantConversion) break;
                    if (game.GameData.CountRemaningActionCard() == 0)
                    {
                        if (!game.GameFlow.IsReloadingGame)
                        {
                            string resourceString = string.Format(LocalizationInterface.GetLocalizedText("GameMessage/NoCardsDraw"));
                            GenericPopup.Show(EGenericPopupPreset.YesOnly, resourceString, new GenericPopupInfo());
                        }
                        break;
                    }
                    // Data
                    List<int> drawnCardIds = game.GameData.DrawActionCards(kvp.Value);
                    playerBoardData.AddCardsToHand(drawnCardIds);

                    // Animations
                    if (animationSequence != null)
                    {
                        animationSequence.Append(game.HUD.PlayerTray.GetReceiveHandCardsSequence(kvp.Value, playerBoardData.HandCards.Count));
                    }

                    break;

                case EBonusType.Steel:
                case EBonusType.Titanium:
                case EBonusType.Plant:
                case EBonusType.Heat:
                    EResourceType resourceType = BonusTypeHelper.GetCorrespondingResourceType(kvp.Key);
                    TM_PlayerProductionResourceData resourceData = playerBoardData.ResourceBank[resourceType];

                    // Data
                    if (isProductionBonus)
                    {
                        resourceData.IncrementProductionQuantityValue(kvp.Value);
                    }
                    else
                    {
                        resourceData.IncrementQuantityValue(kvp.Value);
                    }

                    // Animations
                    if (animationSequence != null)
                    {
                        animationSequence.AppendCallback(() =>
                        {
                            if (game.HUD.PlayerTray.IsCurrentlyDisplayingPlayer(PlayerID))
                            {
                                game.HUD.PlayerTray.GetResourceAnimationSequence(resourceType, isProductionBonus, resourceData.Quantity, kvp.Value);
                            }
                        });
                        animationSequence.Append(game.HUD.PlayerTabs.GetResourceQuantityChangeSequence(PlayerID, resourceType, isProductionBonus, kvp.Value));
                    }

                    break;

                // Makes sure the action event lists megacredits to spend, adding kvp.Value when no
                // entry exists, and then subtracts every entry in ResourcesToSpend from the bank.
                // For example, Cost 3 with no existing entry adds MC 3 and then takes 3 MC from
                // stock.
                case EBonusType.Cost:
                    GameActionEvent costActionEvent = GetActionEvent();
                    ResourceInformation costInformation = costActionEvent.ResourcesToSpend.Find(x => x.ResourceType == (int)EResourceType.MegaCredit);
                    if (costInformation == null)
                    {
                        // Add megacredit to resource to spend
                        ResourceHelper.AddOrUpdate(GetActionEvent().ResourcesToSpend, EResourceType.MegaCredit, false, kvp.Value);
                    }

                    foreach (ResourceInformation info in costActionEvent.ResourcesToSpend)
                    {
                        EResourceType spendResourceType = (EResourceType)info.ResourceType;
                        TM_PlayerProductionResourceData spendResourceData = playerBoardData.ResourceBank[spendResourceType];
                        // Data
                        if (info.IsProdResource)
                        {
                            spendResourceData.IncrementProductionQuantityValue(-info.Quantity);
                        }
                        else
                        {
                            spendResourceData.IncrementQuantityValue(-info.Quantity);
                        }

                        if (animationSequence != null)
                        {
                            animationSequence.AppendCallback(() =>
                            {
                                if (game.HUD.PlayerTray.IsCurrentlyDisplayingPlayer(PlayerID))
                                {
                                    game.HUD.PlayerTray.GetResourceAnimationSequence(spendResourceType, isProductionBonus, spendResourceData.Quantity, -info.Quantity);
                                }
                            });
                            animationSequence.Append(game.HUD.PlayerTabs.GetResourceQuantityChangeSequence(PlayerID, spendResourceType, isProductionBonus, -info.Quantity));
                        }
                    }

                    break;

                case EBonusType.Temperature:
                    // Temperature and terraforming rating rise by the same amount, and only while
                    // the temperature has not reached its maximum.
                    if (!game.GameData.TemperatureLevel.HasReachedMaxValue())
                    {
                        game.GameData.TemperatureLevel.IncreaseValue(kvp.Value);
                        game.HUD.GlobalParameters.TemperatureBar.SetLevel(game.GameData.TemperatureLevel.Value, true);
                        playerBoardData.IncreaseTerraformingRating(kvp.Value);
                    }
                    break;
                
                case EBonusType.WaterTile:
                    // An ocean bonus is skipped once the ocean level is maxed. The new child's
                    // event is enqueued as a triggered action unless the game is reloading or
                    // replaying.
                    if (!game.GameData.OceanLevel.HasReachedMaxValue())
                    {
                        PlayerAction placeOceanAction = PlayerActionFactory.CreatePlaceTilePlayerAction(EGridTileType.Ocean, PlayerID);
                        AddChildAction(placeOceanAction);

                        if (!game.GameFlow.IsReloadingGame && !game.GameFlow.IsReplay)
                        {
                            GameActionEvent actionEvent = placeOceanAction.GetActionEvent();
                            game.GetGameActionEventPlayer().EnqueueTriggeredPlayerAction(actionEvent);
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Reverses only the stock-resource bonuses (steel, titanium, plant, heat) by subtracting each
    /// count. Card, cost, temperature and water bonuses are left as they are.
    /// </summary>
    public void RemoveTilePlacementBonus(int playerLocalID, TM_GridSlotTileData tileData, Sequence animationSequence)
    {
        TM_Game game = GameManager.Instance.Game;
        TM_PlayerBoardData playerBoardData = game.GameData.GetPlayerBoardData(playerLocalID);

        Dictionary<EBonusType, int> bonusCounts = tileData.GetPlacementBonusesCounts();
        foreach (KeyValuePair<EBonusType, int> kvp in bonusCounts)
        {
            switch (kvp.Key)
            {
                case EBonusType.Steel:
                case EBonusType.Titanium:
                case EBonusType.Plant:
                case EBonusType.Heat:
                    EResourceType resourceType = BonusTypeHelper.GetCorrespondingResourceType(kvp.Key);
                    TM_PlayerProductionResourceData resourceData = playerBoardData.ResourceBank[resourceType];

                    if (resourceData != null)
                    {
                        int quantity = -kvp.Value;

                        // Data
                        resourceData.IncrementQuantityValue(quantity);

                        // Animations
                        if (animationSequence != null)
                        {
                            if (game.HUD.PlayerTray.IsCurrentlyDisplayingPlayer(PlayerID))
                            {
                                animationSequence.Append(game.HUD.PlayerTray.GetResourceAnimationSequence(resourceType, false, resourceData.Quantity, quantity));
                            }
                            animationSequence.Append(game.HUD.PlayerTabs.GetResourceQuantityChangeSequence(PlayerID, resourceType, false, kvp.Value));
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Returns false with a null tuple only for -1. Every other ID returns true, and the tuple
    /// holds whatever the board tile and grid lookups give, without any check.
    /// </summary>
    public bool TryGetTileInfo(int tileID, out TupleLH<HexagonalBoardTile, TM_GridSlotTileData> tileInfo)
    {
        if (tileID == -1)
        {
            tileInfo = null;
            return false;
        }

        TM_Game game = GameManager.Instance.Game;

        HexagonalBoardTile boardTile = game.Board.GetTileByID(tileID);
        TM_GridSlotTileData gridSlotData = game.GameData.BoardData.GetGridElementByID(tileID);

        tileInfo = TupleLH.Create(boardTile, gridSlotData);

        return true;
    }
    #endregion

    #region AI

    /// <summary>
    /// Scores each slot as the value of its bonuses, with the slot cost passed in negated, plus the
    /// megacredit value for each water-type slot within range 1. For example, two adjacent water
    /// tiles with an MC value of 1.0 add 2.0.
    /// </summary>
    private Dictionary<TM_GridSlotTileData, float> EvaluateTileBonusesForPlayer(int playerID, List<TM_GridSlotTileData> tileSlots, TM_GameBoardData boardData)
    {
        Dictionary<TM_GridSlotTileData, float> tileValues = new Dictionary<TM_GridSlotTileData, float>();
        float value = 0f;

        for (int i = 0; i < tileSlots.Count; ++i)
        {
            TM_GridSlotTileData tile = tileSlots[i];
            value = 0f;

            // Add bonus values for each tileslot
            value += m_PlayerDynamicValues.GetBonusValuesByType(tile.Infos.Bonuses, -tile.Infos.CostValue);

            // Add bonus from adjacent water tiles
            IEnumerable<TM_GridSlotTileData> waterTileBonus = boardData.GetTileSlotsInRange(tile.Infos.TileID, GridTileTypeHelper.WaterTileTypes, 1, true);
            value += waterTileBonus.Count() * m_PlayerDynamicValues.GetResourceValueByType(EResourceType.MegaCredit);

            tileValues.Add(tile, value);
        }

        return tileValues;
    }

    /// <summary>
    /// Returns null for an empty dictionary. On a tie, the first entry with the highest value in
    /// enumeration order wins.
    /// </summary>
    private TM_GridSlotTileData GetHighestValueTile(Dictionary<TM_GridSlotTileData, float> positionValues)
    {
        if (!positionValues.Any())
            return null;

        float highestValue = positionValues.Max(dictionaryEntry => dictionaryEntry.Value);
        return positionValues.First(dictionaryEntry => dictionaryEntry.Value == highestValue).Key;
    }

    /// <summary>
    /// Returns 0 when nothing can be placed, or when this is an ocean action and the ocean level is
    /// maxed. Otherwise it scores the slots, lets subclasses adjust them, picks the best, and adds
    /// the per-type placement bonus. It then writes that slot into the action event and places the
    /// tile in the evaluable board data, so the evaluation also has these side effects.
    /// </summary>
    public override float EvaluateAIValueSpecific()
    {
        var boardData = GetEvaluableGameData().BoardData;
        List<TM_GridSlotTileData> placableTiles = _TilePlacementController.GetTilesByRule(_TilePlacementRule, boardData, _GridTileType);

        // Remove unavailable tiles when evaluating tutorial
        if (TM_TutorialManager.Instance.IsTutorialActive())
        {
            var tutorialUnavailableTiles = TM_TutorialManager.Instance.CurrentTMTutorial.CustomSetupData.UnavailableTiles;
            // Slots marked unavailable in the current tutorial setup are removed so that the AI
            // never picks them.
            placableTiles.RemoveAll(tileSlot => tutorialUnavailableTiles.Any(unavailableTile => unavailableTile.TileID == tileSlot.Infos.TileID));
        }

        bool oceanCase = _GridTileType == EGridTileType.Ocean;
        bool oceanMaxed = GetEvaluableGameData().GetGlobalParameterData(EGlobalParameter.OceanLevel).HasReachedMaxValue();
        if (oceanCase && oceanMaxed)
            return 0.0f;

        if (!placableTiles.Any())
            return 0.0f;

        // Evaluate the bonuses provided by each available position
        Dictionary<TM_GridSlotTileData, float> availablePositions = EvaluateTileBonusesForPlayer(PlayerID, placableTiles, boardData);

        // Update the values of the available positions depending on the specific rules of the action
        UpdateTilePositionValues(availablePositions, boardData);

        // Pick the most profitable position
        TM_GridSlotTileData bestPosition = GetHighestValueTile(availablePositions);
        float evaluation = availablePositions[bestPosition] + m_PlayerDynamicValues.GetTilePlacementBonusByTileType(_GridTileType);

        // Play the tile placement
        var gameActionEvent = GetActionEvent();
        UpdateActionEvent(gameActionEvent, bestPosition);

        bestPosition.PlaceTile(new TM_GridTileData(_GridTileType, PlayerID));

        return evaluation;
    }

    protected override float EvaluateAICostSpecific()
    {
        // Tile placement cost is taken from megacredits, meaning it shouldn't have any impact on the player's financial status.
        return 0.0f;
    }
    #endregion

    /// <summary>
    /// The returned IDs drive TryGetAutoZoomToMoonSequence, so the tutorial-forced list also
    /// decides whether an auto-zoom happens.
    /// </summary>
    public List<int> HighlightAllAvailableTilesForPlacement()
    {
        // When in tutorial, forced id are sometime used for highlight
        if (TM_TutorialManager.Instance.IsTutorialActive() && TutorialForcedIds.Count > 0)
        {
            _TilePlacementController.HighlightTiles(TutorialForcedIds);
            return TutorialForcedIds;
        }

        List<TM_GridSlotTileData> highlightedTiles = _TilePlacementController.HighlightTiles(_TilePlacementRule, _GridTileType);
        return highlightedTiles.ConvertAll(t => t.Infos.TileID);
    }

    /// <summary>
    /// A hook for subclasses to rescore candidate slots before the best one is chosen; by default
    /// it changes nothing.
    /// </summary>
    protected virtual void UpdateTilePositionValues(Dictionary<TM_GridSlotTileData, float> availableTilePositions, TM_GameBoardData boardData) { }

    /// <summary>
    /// Ignores touches that are over UI, that started over UI, that were drags, or that hit
    /// nothing. Only the first touched object is used, through its parent board tile.
    /// </summary>
    private void HandleOnTouchUpEvent(InputData aInputData)
    {
        if (aInputData.IsOverUI || aInputData.HasStartedOverUI || !aInputData.TouchedGameObjects.Any() || aInputData.HasBeenDragged)
            return;

        HexagonalBoardTile boardTile = aInputData.TouchedGameObjects[0].GetComponentInParent<HexagonalBoardTile>();

        // If player didn't touch a highlited slot then return
        if (boardTile == null || !boardTile.IsHighlighted())
            return;

        PlaceTile(boardTile);
    }

    /// <summary>
    /// The handler is removed first so that a second touch cannot place twice. If the slot has a
    /// Cost bonus, the player can pay with heat, and holds more than 0 heat, finalizing waits for
    /// the heat payment screen; otherwise it finalizes at once.
    /// </summary>
    private void PlaceTile(HexagonalBoardTile boardTile)
    {
        InputManager.Instance.OnTouchUpTrigger -= HandleOnTouchUpEvent;

        // Unselect Highlighted tiles
        GameManager.Instance.Game.Board.UnhighlightAllTiles();

        TM_GridSlotTileData tileSlot = GameManager.Instance.Game.GameData.BoardData.GetGridElementByID(boardTile.BoardTileID);
        if (tileSlot.Infos.Bonuses.Contains(EBonusType.Cost)
            && GameManager.Instance.Game.GameData.GetPlayerBoardData(PlayerID).PassiveValues.CanPayWithHeat
            && GameManager.Instance.Game.GameData.GetPlayerBoardData(PlayerID).ResourceBank[EResourceType.Heat].Quantity > 0) {
            m_OnHeatPayed = () => FinalizePlaceTile(tileSlot);
            ScreenManager.Instance.ShowScreen(EScreen.HeatPayment, "", tileSlot.Infos.CostValue, GetActionEvent(), m_OnHeatPayed);
        }
        else
        {
            FinalizePlaceTile(tileSlot);
        }
    }

    /// <summary>
    /// Raises the end event, writes the chosen slot into the action event, and only then consumes
    /// the callback stored by AskUserForInput, so the turn resumes with a complete event.
    /// </summary>
    private void FinalizePlaceTile(TM_GridSlotTileData tileSlot)
    {
        if (OnEndAskForTilePlacement != null)
        {
            OnEndAskForTilePlacement(this);
        }

        var gameActionEvent = GetActionEvent();

        // Set End of Play with all the necessary information
        UpdateActionEvent(gameActionEvent, tileSlot);

        // Callback to player turn sequence
        ConsumeEndOfPlayCallback();
    }

    /// <summary>
    /// Virtual so that subclasses can add more placement details; the base version writes the slot
    /// ID, the location name and this action's tile type.
    /// </summary>
    protected virtual void UpdateActionEvent(GameActionEvent actionEvent, TM_GridSlotTileData tileSlot)
    {
        actionEvent.TilePlacement.TileID = tileSlot.Infos.TileID;
        actionEvent.TilePlacement.TileLocationName = (int)tileSlot.Infos.LocationName;
        actionEvent.TilePlacement.TileType = (int)_GridTileType;
    }

    /// <summary>
    /// Succeeds only for a single highlighted slot that requires a zoom, and captures the camera
    /// position for the later zoom-out. When animations are skipped, it returns an empty Sequence
    /// so the chain from AskUserForInput runs without a camera move. Otherwise the camera moves for
    /// 0.5 s, the flag is set, and a 0.5 s pause follows.
    /// </summary>
    private bool TryGetAutoZoomToMoonSequence(List<int> highlightedTileSlots, out Sequence outSequence)
    {
        if (highlightedTileSlots.Count != 1)
        {
            outSequence = null;
            return false;
        }

        TM_Game game = GameManager.Instance.Game;
        TM_GameBoardData board = game.GameData.BoardData;
        int tileID = highlightedTileSlots[0];
        TM_GridSlotTileData gridSlotData = board.GetGridElementByID(tileID);
        TM_Player player = GameManager.Instance.Game.GameInfo.GetPlayerWithLocalId(PlayerID);

        if (!gridSlotData.RequireZoom())
        {
            outSequence = null;
            return false;
        }

        positionBeforeZoomingIn = game.CameraController._camTarget.position;

        Vector3 tilePosition = game.Board.GetTileByID(tileID).gameObject.transform.position;

        // Do not show animations if opponent has finished playing their turn or the application has been told to skip animations
        bool isReloadingOrSkipping = ApplicationManager.Instance.Configuration.Settings.ShouldSkipAnimation(player.IsOpponent());
        if (isReloadingOrSkipping)
        {
            outSequence = DOTween.Sequence();
            return true;
        }

        outSequence = game.CameraController.MoveToSequence(tilePosition, SEQUENCE_DELAY);
        outSequence.AppendQueuedCallback(() => { hasAutoZoomed = true; })
                   .AppendInterval(SEQUENCE_DELAY);

        return true;
    }

    /// <summary>
    /// Declines when a zoom has already happened or planet shift is disabled. Outside replays, it
    /// also declines when the game is offline or the event belongs to another player, unless that
    /// player is an AI agent. Both camera durations become 0 when animations are skipped.
    /// </summary>
    private bool TryGetAutoZoomToTileSequence(GameActionEvent gameActionEvent, TupleLH<HexagonalBoardTile, TM_GridSlotTileData> tileInfo, out Sequence outSequence)
    {
        TM_Game game = GameManager.Instance.Game;

        if (hasAutoZoomed
            || !ApplicationManager.Instance.Configuration.Settings.DoEnablePlanetShift
            || (!game.GameFlow.IsReplay && (!game.GameInfo.IsOnline || gameActionEvent.PlayerLocalID != game.GameInfo.GetMyPlayer().LocalID) && !(game.GameInfo.GetPlayerWithLocalId(gameActionEvent.PlayerLocalID).Agent is TM_AIAgent)))
        {
            outSequence = null;
            return false;
        }

        // Do not show animations if opponent has finished playing their turn or the application has been told to skip animations
        bool IsOpponent = LorvaTor.MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerWithLocalId(PlayerID).IsOpponent();
        bool isReloadingOrSkipping = ApplicationManager.Instance.Configuration.Settings.ShouldSkipAnimation(IsOpponent);

        positionBeforeZoomingIn = game.CameraController._camTarget.position;
        outSequence = game.CameraController.MoveToSequence(tileInfo.Item1.gameObject.transform.position, isReloadingOrSkipping ? 0.0f : SEQUENCE_DELAY);

        outSequence.AppendQueuedCallback(() => { hasAutoZoomed = true; })
                   .AppendInterval(isReloadingOrSkipping ? 0.0f : SEQUENCE_DELAY);

        return true;
    }

    /// <summary>
    /// Waits 0.5 s, moves the camera back to the saved position, and then clears the flag. Both
    /// durations are 0 when animations are skipped.
    /// </summary>
    private Sequence AutoZoomOutSequence()
    {
        // Do not show animations if opponent has finished playing their turn or the application has been told to skip animations
        bool isOpponent = GameManager.Instance.Game.GameInfo.GetPlayerWithLocalId(PlayerID).IsOpponent();
        bool isReloadingOrSkipping = ApplicationManager.Instance.Configuration.Settings.ShouldSkipAnimation(isOpponent);

        Sequence outSequence = GameManager.Instance.Game.CameraController.MoveToSequence(positionBeforeZoomingIn, isReloadingOrSkipping ? 0.0f : SEQUENCE_DELAY);
        outSequence.PrependInterval(isReloadingOrSkipping ? 0.0f : SEQUENCE_DELAY)
            .AppendQueuedCallback(() => { hasAutoZoomed = false; });

        return outSequence;
    }

    public override void AsmoLogInfoAction(AsmoLogger.Severity severity, string message)
    {
        // Every log line from this action carries its tile type and fixed tile ID, where -1 means
        // none was fixed.
        base.AsmoLogInfoAction(severity, " :: PlaceTile => Type: (" + _GridTileType + ") ID : (" + m_TileID + ") : " + message);
    }
}
