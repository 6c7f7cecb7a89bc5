/*
 * Builds a default StateSummary with five player entries whose Coporation is set to -1, and a
 * generation of 0.
 */
using TFM;
using DG.Tweening;
using I2.Loc;

namespace TerraformingMarsProto {
    public static class TerraformingMarsProtoExtensions {
        public static StateSummary GenerateDefaultStateSummary() {
            StateSummary result = new StateSummary();
            result.Players.Clear();
            for (int id = 0; id < 5; id++) {
                // Each entry sets only Coporation; every other field keeps its default.
                PlayerSummary newPlayer = new PlayerSummary {
                    Coporation = -1,
                };
                result.Players.Add(newPlayer);
            }
            result.Generation = 0;
            return result;
        }
    }

} // namespace TerraformingMarsProto
