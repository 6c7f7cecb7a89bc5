/*
 * Builds, once, the reflection descriptor for a schema file that defines the PartnerToken message.
 * The static constructor turns the embedded Base64 text into bytes, and Descriptor returns that
 * shared object. The static constructor runs before any member is first used, so Descriptor never
 * returns null.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace com.zenmerix.async {

  /// <summary>Holder for reflection information generated from common.proto</summary>
  public static class CommonReflection {
    #region Descriptor
    /// <summary>File descriptor for common.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static CommonReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cgxjb21tb24ucHJvdG8SFmNvbS5kYXlzb2Z3b25kZXIuYXN5bmMiHQoMUGFy",
            "dG5lclRva2VuEg0KBXRva2VuGAEgASgJQhmqAhZjb20uZGF5c29md29uZGVy",
            "LmFzeW5jYgZwcm90bzM="));
      // The empty array means the schema depends on no other file. The single type entry binds
      // PartnerToken, its Parser and its one property, Token.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::com.zenmerix.async.PartnerToken), global::com.zenmerix.async.PartnerToken.Parser, new[]{ "Token" }, null, null, null, null)
          }));
    }
    #endregion

  }

}

#endregion Designer generated code
