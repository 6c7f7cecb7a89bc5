using RentaBex.WelviNor.Game.Domain.Message;
using ProtoBuf;

namespace RentaBex.WelviNor.Plugin.Domain.Message
{
    /// <summary>
    /// What the players of an online game send each other; read back as its own type.
    /// </summary>
    [ProtoContract]
    [ProtoInclude(1, typeof(Message))]
    [ProtoInclude(2, typeof(PlayerReadyMessage))]
    public interface IMessage
    {
    }
}
