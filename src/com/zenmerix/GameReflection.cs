/*
 * Builds, once, the protobuf file descriptor for game.proto that every message type in this
 * namespace reads its own Descriptor from. The static constructor turns an embedded base64 payload
 * into bytes and hands it, with a table of CLR types, to FileDescriptor.FromGeneratedCode.
 * Positions in that table become MessageTypes indices, which the message classes hard-code.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix {

  /// <summary>Holder for reflection information generated from game.proto</summary>
  public static class GameReflection {
    #region Descriptor
    /// <summary>File descriptor for game.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this runs the static constructor first, so the descriptor is ready before any
      // message class uses it.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor and never changed afterward.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this exactly once, on first use of the class, and blocks other threads
    /// until it finishes.
    /// </summary>
    static GameReflection() {
      // The payload is the serialized file descriptor, split into chunks and concatenated before
      // base64 decoding; its contents must stay consistent with the type table below.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CgpnYW1lLnByb3RvEhBjb20uZGF5c29md29uZGVyIj8KDlBsYXllckFjdGl2",
            "aXR5Ei0KBGNvZGUYASABKA4yHy5jb20uZGF5c29md29uZGVyLkFjdGl2aXR5",
            "LkNvZGUigwMKBlBsYXllchIMCgRuYW1lGAEgASgJEgwKAmlkGAIgASgFSAAS",
            "DQoFa2FybWEYBSABKAUSEgoKcmFua19zY29yZRgHIAEoARISCgh3X3dfd19p",
            "ZBgJIAEoBUgBEgwKBHJhbmsYCiABKAUSEAoIbmJfZ2FtZXMYCyABKAUSDgoG",
            "YmFubmVkGAwgASgIEg8KB2Jsb2NrZWQYDSABKAgSKAoGYXZhdGFyGA4gASgL",
            "MhguY29tLmRheXNvZndvbmRlci5BdmF0YXISEAoIbGFuZ3VhZ2UYDyABKAUS",
            "CgoCdHoYECABKAkSJQoFcmFua3MYESADKAsyFi5jb20uZGF5c29md29uZGVy",
            "LlJhbmsSLgoGcmlnaHRzGBIgASgLMh4uY29tLmRheXNvZndvbmRlci5BY2Nl",
            "c3NSaWdodHMSMwoMcGFydG5lcl91c2VyGBYgASgLMh0uY29tLmRheXNvZndv",
            "bmRlci5QYXJ0bmVyVXNlckIHCgVsb2NhbEIICgZnbG9iYWwipQEKCEFjdGl2",
            "aXR5IpgBCgRDb2RlEgsKB1VOS05PV04QABIQCgxESVNDT05ORUNURUQQARII",
            "CgRJRExFEAISCQoFTE9CQlkQAxITCg9QTEFZSU5HX09GRkxJTkUQBBISCg5Q",
            "TEFZSU5HX09OTElORRAFEgsKB1dBSVRJTkcQBhIJCgVPVEhFUhAHEgwKCEJS",
            "T1dTSU5HEAgSDQoJT0JTRVJWSU5HEAkiFQoGQXZhdGFyEgsKA3VybBgBIAEo",
            "CSINCgtQYXJ0bmVyVXNlciIGCgRSYW5rIlsKDEFjY2Vzc1JpZ2h0cxI0CgZy",
            "aWdodHMYASADKAsyJC5jb20uZGF5c29md29uZGVyLkFjY2Vzc1JpZ2h0cy5S",
            "aWdodBoVCgVSaWdodBIMCgRuYW1lGAEgASgJIkYKCkZpbmFsU2NvcmUSEQoJ",
            "cGxheWVyX2lkGAEgASgFEhEKCWdhbWVfcmFuaxgCIAEoBRISCgpnYW1lX3Nj",
            "b3JlGAMgASgFIhUKE1BsYXllclJhbmtpbmdVcGRhdGUiGQoXUGxheWVyQWNo",
            "aWV2ZW1lbnRVcGRhdGVCE6oCEGNvbS5kYXlzb2Z3b25kZXJiBnByb3RvMw=="));
      // The empty dependency array means game.proto imports no other files, and the outer entry
      // has null type and parser because the file itself is no message. Each inner entry gives the
      // CLR type, its parser and its property names in field order; Player also names the oneofs
      // Local and Global, Activity names a nested enum type, and AccessRights nests Right's own
      // entry. Order fixes the indices, from PlayerActivity at 0 to PlayerAchievementUpdate at 9,
      // so Avatar is 3, PartnerUser 4, AccessRights 6 and FinalScore 7.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::com.zenmerix.PlayerActivity), global::com.zenmerix.PlayerActivity.Parser, new[]{ "Code" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::com.zenmerix.Player), global::com.zenmerix.Player.Parser, new[]{ "Name", "Id", "Karma", "RankScore", "WWWId", "Rank", "NbGames", "Banned", "Blocked", "Avatar", "Language", "Tz", "Ranks", "Rights", "PartnerUser" }, new[]{ "Local", "Global" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::com.zenmerix.Activity), global::com.zenmerix.Activity.Parser, null, null, new[]{ typeof(global::com.zenmerix.Activity.Types.Code) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::com.zenmerix.Avatar), global::com.zenmerix.Avatar.Parser, new[]{ "Url" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::com.zenmerix.PartnerUser), global::com.zenmerix.PartnerUser.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::com.zenmerix.Rank), global::com.zenmerix.Rank.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::com.zenmerix.AccessRights), global::com.zenmerix.AccessRights.Parser, new[]{ "Rights" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::com.zenmerix.AccessRights.Types.Right), global::com.zenmerix.AccessRights.Types.Right.Parser, new[]{ "Name" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::com.zenmerix.FinalScore), global::com.zenmerix.FinalScore.Parser, new[]{ "PlayerId", "GameRank", "GameScore" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::com.zenmerix.PlayerRankingUpdate), global::com.zenmerix.PlayerRankingUpdate.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::com.zenmerix.PlayerAchievementUpdate), global::com.zenmerix.PlayerAchievementUpdate.Parser, null, null, null, null, null)
          }));
    }
    #endregion

  }

}

#endregion Designer generated code
