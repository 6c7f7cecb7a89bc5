/*
 * Protocol Buffers message holding a list of player summaries as field 1 and a generation number
 * as field 2. WriteTo and CalculateSize encode the same fields, so the computed size matches the
 * bytes written. MergeFrom reads tags back, appending players and setting the generation. Tags it
 * does not know are kept in _unknownFields and written out again. A generation of 0 is the default
 * and is never written to the wire.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace TerraformingMarsProto {
    public sealed class StateSummary : pb::IMessage<StateSummary> {
        /// <summary>
        /// Shared parser that builds an empty StateSummary and merges the input into it.
        /// </summary>
        private static readonly pb::MessageParser<StateSummary> _parser = new pb::MessageParser<StateSummary>(() => new StateSummary());
        pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<StateSummary> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
            // The descriptor is the second message type of the TerraformingMars reflection
            // descriptor.
            get { return global::TerraformingMarsProto.TerraformingMarsReflection.Descriptor.MessageTypes[1]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        /// <summary>
        /// Field 1 with wire type 2 (length-delimited) gives tag 10, which is (1 &lt;&lt; 3) | 2.
        /// </summary>
        private static readonly pb::FieldCodec<global::TerraformingMarsProto.PlayerSummary> _repeated_players_codec
            = pb::FieldCodec.ForMessage(10, global::TerraformingMarsProto.PlayerSummary.Parser);
        private readonly pbc::RepeatedField<global::TerraformingMarsProto.PlayerSummary> players_ = new pbc::RepeatedField<global::TerraformingMarsProto.PlayerSummary>();
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StateSummary() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StateSummary(StateSummary other) : this() {
            // The player list and the unknown fields are cloned rather than shared, so edits to
            // the copy do not reach the original.
            players_ = other.players_.Clone();
            generation_ = other.generation_;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public StateSummary Clone() {
            return new StateSummary(this);
        }

        public const int PlayersFieldNumber = 1;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public pbc::RepeatedField<global::TerraformingMarsProto.PlayerSummary> Players {
            get { return players_; }
        }

        public const int GenerationFieldNumber = 2;
        private int generation_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Generation {
            get { return generation_; }
            set {
                generation_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
            return Equals(other as StateSummary);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(StateSummary other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // Players are compared element by element in order, and unknown fields also take part
            // in equality.
            if(!players_.Equals(other.players_)) return false;
            if (Generation != other.Generation) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
            int hash = 1;
            hash ^= players_.GetHashCode();
            // Generation is mixed into the hash only when it is nonzero, matching WriteTo, which
            // leaves out the default value.
            if (Generation != 0) hash ^= Generation.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
            players_.WriteTo(output, _repeated_players_codec);
            if (Generation != 0) {
                // Tag 16 is field 2 with varint wire type 0, i.e. (2 << 3) | 0.
                output.WriteRawTag(16);
                output.WriteInt32(Generation);
            }
            if (_unknownFields != null) {
                _unknownFields.WriteTo(output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
            int size = 0;
            size += players_.CalculateSize(_repeated_players_codec);
            if (Generation != 0) {
                // Adds one byte for tag 16 plus the varint length of the value, e.g. generation 5
                // adds 2 bytes and generation 300 adds 3.
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(Generation);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(StateSummary other) {
            // A null argument leaves this message unchanged.
            if (other == null) {
                return;
            }
            // Players from other are appended, not replaced. The generation is overwritten only
            // when other's is nonzero, so a default value never clears an existing one.
            players_.Add(other.players_);
            if (other.Generation != 0) {
                Generation = other.Generation;
            }
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
            uint tag;
            // ReadTag returns 0 at the end of input, which ends the loop.
            while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                default:
                    // Unrecognized tags are kept so that WriteTo emits them again.
                    _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                    break;
                case 10: {
                    // Appends each length-delimited PlayerSummary read under tag 10.
                    players_.AddEntriesFrom(input, _repeated_players_codec);
                    break;
                }
                case 16: {
                    Generation = input.ReadInt32();
                    break;
                }
            }
            }
        }
    }
}

#endregion
