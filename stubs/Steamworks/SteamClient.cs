// Stand-in for Facepunch.Steamworks (namespace Steamworks): the client, user, apps, friends, utils and
// user stats calls that the game makes. It answers as a machine where the Steam client is not
// running: Init throws, IsValid stays false, nothing is owned, installed or unlocked.
using System;
using System.Collections.Generic;
using Steamworks.Data;

namespace Steamworks
{
    public struct AppId
    {
        public uint Value;

        public static implicit operator uint(AppId aAppId) { return aAppId.Value; }
        public static implicit operator AppId(uint aValue) { return new AppId { Value = aValue }; }
        public override string ToString() { return Value.ToString(); }
    }

    public struct SteamId
    {
        public ulong Value;

        public override string ToString() { return Value.ToString(); }
    }

    public class AuthTicket
    {
        public byte[] Data;
    }

    public static class SteamClient
    {
        public static bool IsValid { get; private set; }
        public static AppId AppId { get; private set; }
        public static SteamId SteamId { get { return default(SteamId); } }

        /// <summary>No Steam client to relaunch through: the game goes on as it is.</summary>
        public static bool RestartAppIfNecessary(uint aAppId) { return false; }

        public static void Init(uint aAppId, bool aAsyncCallbacks = true)
        {
            IsValid = false;
            throw new Exception("Steam client is not running");
        }

        public static void RunCallbacks() { }

        public static void Shutdown() { IsValid = false; }
    }

    public static class SteamUser
    {
        /// <summary>No signed-in Steam user, so no ticket.</summary>
        public static AuthTicket GetAuthSessionTicket() { return null; }
    }

    public static class SteamUtils
    {
        public static bool IsOverlayEnabled { get { return false; } }
    }

    public static class SteamFriends
    {
        public static event Action<bool> OnGameOverlayActivated;

        /// <summary>There is no overlay to open; it never shows, so it never toggles.</summary>
        public static void OpenStoreOverlay(AppId aAppId) { }
    }

    public static class SteamApps
    {
        public static event Action<AppId> OnDlcInstalled;

        public static IEnumerable<DlcInformation> DlcInformation() { return new DlcInformation[0]; }

        /// <summary>Never bought: the zero purchase time, the 1970 epoch.</summary>
        public static DateTime PurchaseTime(AppId aAppId) { return new DateTime(1970, 1, 1); }

        public static bool IsDlcInstalled(AppId aAppId) { return false; }
    }

    public static class SteamUserStats
    {
        public static IEnumerable<Achievement> Achievements { get { return new Achievement[0]; } }
    }
}
