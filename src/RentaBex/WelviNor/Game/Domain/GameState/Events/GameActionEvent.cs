using System;
using System.Collections.Generic;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using ProtoBuf;

namespace RentaBex.WelviNor.Game.Domain.GameState.Events
{
    /// <summary>
    /// One player action (GameActionID is the dot-joined path of its PlayerAction), with the
    /// events of its child actions, the passive effects it triggered, and the choices made for it.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class GameActionEvent : GameStateEvent
    {
        #region Nested types
        /// <summary>
        /// Values of TurnEndType for an end of turn (the values of EEndTurnType): a pass ends the
        /// phase for the player.
        /// </summary>
        public enum ETurnEnd
        {
            PASS = 0,
            ACTION = 1,
            PASS_DURING_PRELUDE = 2
        }

        /// <summary>
        /// The TurnEndType values that hand the turn on to another player in the action phase: a
        /// pass forces the next turns on the others, an ordinary end of turn gives the next player
        /// their turn.
        /// </summary>
        public static class EEndType
        {
            public const int NextTurnForced = (int)ETurnEnd.PASS;
            public const int YourTurn = (int)ETurnEnd.ACTION;
        }
        #endregion

        #region Properties
        /// <summary>
        /// -1 while no action is chosen.
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public int ActionType { get; set; }

        [ProtoMember(2)]
        public string GameActionID { get; set; }

        [ProtoMember(3)]
        public List<GameActionEvent> SubActionEvents { get; set; }

        [ProtoMember(4)]
        public List<GameActionEvent> PassiveEffectsTriggered { get; set; }

        [ProtoMember(5)]
        public bool ActionHasBeenHandled { get; set; }

        [ProtoMember(6)]
        public ResourceInformation ResourceInfo { get; set; }

        [ProtoMember(7)]
        public List<ResourceInformation> ResourcesToSpend { get; set; }

        [ProtoMember(8)]
        public List<int> Cards { get; set; }

        [ProtoMember(9)]
        public List<int> ChosenCards { get; set; }

        [ProtoMember(10)]
        public int Quantity { get; set; }

        [ProtoMember(11)]
        public TilePlacementInfo TilePlacement { get; set; }

        [ProtoMember(12)]
        public AchievementEventParam Achievement { get; set; }

        /// <summary>
        /// ActionID of the chosen child action; -1 while none is chosen.
        /// </summary>
        [ProtoMember(13, IsRequired = true)]
        public int TargetChildActionID { get; set; }

        /// <summary>
        /// 0 while no player is targeted.
        /// </summary>
        [ProtoMember(14)]
        public int TargetPlayerLocalID { get; set; }

        [ProtoMember(15)]
        public List<int> VictimsPlayerIDs { get; set; }

        [ProtoMember(16)]
        public bool KeepStolenResource { get; set; }

        [ProtoMember(17)]
        public int TurnEndType { get; set; }

        [ProtoMember(18)]
        public int TemporaryDiscountType { get; set; }

        [ProtoMember(19)]
        public int StandardProjectType { get; set; }

        [ProtoMember(20)]
        public int GlobalParameterType { get; set; }

        [ProtoMember(21)]
        public int TagType { get; set; }

        [ProtoMember(22)]
        public bool IsCardFree { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// A blank event: no player, no action, nothing chosen.
        /// </summary>
        public GameActionEvent() : this(-1, -1, -1)
        {
        }

        public GameActionEvent(int aPlayerLocalID, int aProxyPlayerLocalID, int aActionType) : base(aPlayerLocalID, aProxyPlayerLocalID)
        {
            ActionType = aActionType;
            SubActionEvents = new List<GameActionEvent>();
            PassiveEffectsTriggered = new List<GameActionEvent>();
            ResourcesToSpend = new List<ResourceInformation>();
            Cards = new List<int>();
            ChosenCards = new List<int>();
            VictimsPlayerIDs = new List<int>();
            TilePlacement = new TilePlacementInfo();
            TargetChildActionID = -1;
        }
        #endregion
    }
}
