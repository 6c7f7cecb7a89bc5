namespace Google.Protobuf.Reflection
{
    /// <summary>
    /// Something with a name and a fully-qualified name.
    /// </summary>
    public interface IDescriptor
    {
        /// <summary>
        /// The unqualified name defined in the .proto file.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The fully-qualified name of the type, e.g. "google.protobuf.Descriptor".
        /// </summary>
        string FullName { get; }

        /// <summary>
        /// The file in which this descriptor is defined.
        /// </summary>
        FileDescriptor File { get; }
    }
}
