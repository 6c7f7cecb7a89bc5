using System;
using System.IO;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using RentaBex.WelviNor.Plugin.Domain.Message;
using ProtoBuf.Meta;

/// <summary>
/// The protobuf serializer of the game states and of the messages of online play (types marked
/// [ProtoContract]).
/// </summary>
public sealed class TorsaNixSerializer
{
    // The interfaces are added first, so that every event and message type is known as their
    // sub-type before any of them is written on its own.
    private static readonly RuntimeTypeModel s_Model = CreateModel();

    private static RuntimeTypeModel CreateModel()
    {
        RuntimeTypeModel model = RuntimeTypeModel.Create();
        model.Add(typeof(IEvent), true);
        model.Add(typeof(IMessage), true);
        return model;
    }

    public void Serialize(Stream aDestination, object aValue)
    {
        s_Model.Serialize(aDestination, aValue);
    }

    /// <summary>
    /// Reads an object of type aType from aSource, into aValue when it is not null.
    /// </summary>
    public object Deserialize(Stream aSource, object aValue, Type aType)
    {
        return s_Model.Deserialize(aSource, aValue, aType);
    }

    public object DeepClone(object aValue)
    {
        return s_Model.DeepClone(aValue);
    }
}
