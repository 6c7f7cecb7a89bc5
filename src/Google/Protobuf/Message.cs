using System;
using Google.Protobuf.Reflection;

namespace Google.Protobuf
{
    /// <summary>
    /// Interface implemented by Protocol Message objects.
    /// </summary>
    public interface IMessage
    {
        /// <summary>
        /// Merges the data from the given input stream into this message.
        /// </summary>
        void MergeFrom(CodedInputStream input);

        /// <summary>
        /// Writes the data of this message to the given output stream.
        /// </summary>
        void WriteTo(CodedOutputStream output);

        /// <summary>
        /// Calculates the size of this message in bytes.
        /// </summary>
        int CalculateSize();

        /// <summary>
        /// Get the descriptor for this message type.
        /// </summary>
        MessageDescriptor Descriptor { get; }
    }

    /// <summary>
    /// Generic interface implemented by Protocol Message objects.
    /// </summary>
    public interface IMessage<T> : IMessage, IEquatable<T>, IDeepCloneable<T> where T : IMessage<T>
    {
        /// <summary>
        /// Merges the given message into this one.
        /// </summary>
        void MergeFrom(T message);
    }

    /// <summary>
    /// Something that can make a deep copy of itself.
    /// </summary>
    public interface IDeepCloneable<T>
    {
        /// <summary>
        /// Creates a deep clone of this object.
        /// </summary>
        T Clone();
    }
}
