/*
 * Builds the file-level descriptor once, in the static constructor, from serialized descriptor
 * bytes embedded as Base64, and links its message types to the generated C# classes;
 * PlayerSummary.Descriptor reads from here.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace TerraformingMarsProto {

  /// <summary>Holder for reflection information generated from TerraformingMars.proto</summary>
  public static class TerraformingMarsReflection {

    #region Descriptor
    /// <summary>File descriptor for TerraformingMars.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static TerraformingMarsReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChZUZXJyYWZvcm1pbmdNYXJzLnByb3RvEhVUZXJyYWZvcm1pbmdNYXJzUHJv",
            "dG8iIwoNUGxheWVyU3VtbWFyeRISCgpjb3BvcmF0aW9uGAEgASgFIlkKDFN0",
            "YXRlU3VtbWFyeRI1CgdwbGF5ZXJzGAEgAygLMiQuVGVycmFmb3JtaW5nTWFy",
            "c1Byb3RvLlBsYXllclN1bW1hcnkSEgoKZ2VuZXJhdGlvbhgCIAEoBUIYqgIV",
            "VGVycmFmb3JtaW5nTWFyc1Byb3RvYgZwcm90bzM="));
      // The empty array means the file imports no other descriptors. The type entries must follow
      // the message order in the descriptor, PlayerSummary and then StateSummary, and their
      // property-name lists must match the generated properties for reflection to bind them.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::TerraformingMarsProto.PlayerSummary), global::TerraformingMarsProto.PlayerSummary.Parser, new[]{ "Coporation" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TerraformingMarsProto.StateSummary), global::TerraformingMarsProto.StateSummary.Parser, new[]{ "Players", "Generation" }, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
