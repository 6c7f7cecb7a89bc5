using TerraformingMarsProto;
using Xunit;

namespace Game.Tests
{
    public class StateSummaryTests
    {
        [Fact]
        public void StateSummaryRoundTripsWithItsPlayers()
        {
            StateSummary summary = new StateSummary { Generation = 7 };
            summary.Players.Add(new PlayerSummary { Coporation = 3 });
            summary.Players.Add(new PlayerSummary { Coporation = 0 });

            StateSummary parsed = StateSummary.Parser.ParseFrom(Google.Protobuf.MessageExtensions.ToByteArray(summary));

            Assert.Equal(summary, parsed);
            Assert.Equal(7, parsed.Generation);
            Assert.Equal(new[] { 3, 0 }, new[] { parsed.Players[0].Coporation, parsed.Players[1].Coporation });
        }
    }
}
