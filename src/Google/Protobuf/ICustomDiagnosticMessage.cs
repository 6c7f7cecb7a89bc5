namespace Google.Protobuf
{
    /// <summary>
    /// A message that provides its own string form for diagnostics.
    /// </summary>
    public interface ICustomDiagnosticMessage : IMessage
    {
        /// <summary>
        /// Returns the diagnostic string of this message.
        /// </summary>
        string ToDiagnosticString();
    }
}
