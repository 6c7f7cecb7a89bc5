/*
 * Builds the file descriptor for push.proto once, in the static constructor, and exposes it
 * through Descriptor. DeviceType.Descriptor indexes into it.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.game.push {

  /// <summary>Holder for reflection information generated from push.proto</summary>
  public static class PushReflection {
    #region Descriptor
    /// <summary>File descriptor for push.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static PushReflection() {
      // The serialised descriptor is stored as base64 text split into string pieces, and is
      // decoded to bytes before use.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CgpwdXNoLnByb3RvEhpjb20uZGF5c29md29uZGVyLmdhbWUucHVzaCIMCgpE",
            "ZXZhH6PZrKTzNj5yZytwz66tRPL0i92pm67cYVUcNjkhrFIlbMOjyGNXwYUd",
            "dG8z"));
      // Built with no dependency descriptors and one registered type: DeviceType with its parser
      // and no fields, oneofs or nested types.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::com.zenmerix.game.push.DeviceType), global::com.zenmerix.game.push.DeviceType.Parser, null, null, null, null, null)
          }));
    }
    #endregion

  }

}

#endregion Designer generated code
