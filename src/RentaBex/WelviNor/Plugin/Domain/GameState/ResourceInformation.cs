/*
 * Holds one resource entry of the game state, serialized by protobuf-net through the numbered
 * ProtoMember properties and also marked Serializable. The parameterless constructor lets a
 * deserializer build the object before it fills the properties. The two-argument constructor
 * chains to the three-argument one with a quantity of zero.
 */
using System;
using ProtoBuf;

namespace RentaBex.WelviNor.Plugin.Domain.GameState
{
    /// <summary>
    /// A quantity of one resource type (an EResourceType value), in stock or in production.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class ResourceInformation
    {
        [ProtoMember(1)]
        public int ResourceType { get; set; }

        [ProtoMember(2)]
        public bool IsProdResource { get; set; }

        [ProtoMember(3)]
        public int Quantity { get; set; }

        public ResourceInformation()
        {
        }

        public ResourceInformation(int aResourceType, bool aIsProdResource) : this(aResourceType, aIsProdResource, 0)
        {
        }

        public ResourceInformation(int aResourceType, bool aIsProdResource, int aQuantity)
        {
            ResourceType = aResourceType;
            IsProdResource = aIsProdResource;
            Quantity = aQuantity;
        }
    }
}
