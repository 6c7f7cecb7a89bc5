using Google.Protobuf.Reflection;

namespace Google.Protobuf.WellKnownTypes
{
    /// <summary>
    /// The single value of the null type.
    /// </summary>
    public enum NullValue
    {
        /// <summary>
        /// The only member is 0, so every default value already equals it.
        /// </summary>
        [OriginalName("NULL_VALUE")] NullValue = 0,
    }

    /// <summary>
    /// The syntax in which a protocol buffer element is defined.
    /// </summary>
    public enum Syntax
    {
        /// <summary>
        /// Proto2 is 0, so an unset Syntax field reads as proto2.
        /// </summary>
        [OriginalName("SYNTAX_PROTO2")] Proto2 = 0,
        [OriginalName("SYNTAX_PROTO3")] Proto3 = 1,
    }
}
