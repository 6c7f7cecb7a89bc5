using System;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using ProtoBuf;

namespace RentaBex.WelviNor.Plugin.Domain.GameState
{
    /// <summary>
    /// What every event holds: its player, its proxy player and its time. The event types are
    /// listed here, so that an IEvent is written and read back as its own type.
    /// </summary>
    [Serializable]
    [ProtoContract]
    [ProtoInclude(10, typeof(GameActionEvent))]
    [ProtoInclude(11, typeof(PlayerChange))]
    [ProtoInclude(12, typeof(DraftCardEvent))]
    [ProtoInclude(13, typeof(StartingCardEvent))]
    [ProtoInclude(14, typeof(StartingCorporationEvent))]
    [ProtoInclude(15, typeof(SelectResearchCardsEvent))]
    [ProtoInclude(16, typeof(SelectPreludeCardsEvent))]
    [ProtoInclude(17, typeof(FinalPlantConversionEvent))]
    [ProtoInclude(18, typeof(PlayerColorOrderEvent))]
    public abstract class GameStateEvent : IEvent
    {
        #region Properties
        [ProtoMember(1, IsRequired = true)]
        public int PlayerLocalID { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public int ProxyPlayerLocalID { get; set; }

        [ProtoMember(3)]
        public long Time { get; set; }
        #endregion

        #region Constructors
        protected GameStateEvent() : this(-1, -1)
        {
        }

        protected GameStateEvent(int aPlayerLocalID, int aProxyPlayerLocalID)
        {
            PlayerLocalID = aPlayerLocalID;
            ProxyPlayerLocalID = aProxyPlayerLocalID;
            Time = DateTime.UtcNow.Ticks;
        }

        /// <summary>
        /// A part of aSource: same players and same time.
        /// </summary>
        protected GameStateEvent(IEvent aSource)
        {
            PlayerLocalID = aSource.PlayerLocalID;
            ProxyPlayerLocalID = aSource.ProxyPlayerLocalID;
            Time = aSource.Time;
        }
        #endregion

        #region IEvent
        public IEvent CreateCopy()
        {
            // The copy goes through the serializer, so it holds exactly what a save would keep.
            return (IEvent)new TorsaNixSerializer().DeepClone(this);
        }

        public virtual void Copy(IEvent aSource)
        {
            PlayerLocalID = aSource.PlayerLocalID;
            ProxyPlayerLocalID = aSource.ProxyPlayerLocalID;
        }
        #endregion
    }
}
