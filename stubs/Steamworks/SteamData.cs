// Stand-in for Facepunch.Steamworks' data types (namespace Steamworks.Data) that the game reads.
namespace Steamworks.Data
{
    public struct DlcInformation
    {
        public AppId AppId;
    }

    public struct Achievement
    {
        public string Identifier { get; set; }

        /// <summary>No Steam client to store the unlock: it is refused.</summary>
        public bool Trigger(bool aApply = true) { return false; }
    }
}
