using com.zenmerix;
using com.zenmerix.async;
using com.zenmerix.mm;
using Google.Protobuf;
using Xunit;

namespace Game.Tests
{
    public class ProtocolTests
    {
        [Fact]
        public void ProtocolDescriptorsLoadWithTheirImports()
        {
            var async = AsyncReflection.Descriptor;

            Assert.Equal(3, async.Dependencies.Count);
            Assert.Same(GameReflection.Descriptor, async.Dependencies[0]);
            Assert.Same(typeof(Player), StatusReport.Descriptor.FindFieldByNumber(StatusReport.PlayersFieldNumber).MessageType.ClrType);
            Assert.Same(typeof(PartnerToken), AsyncAuthRequest.Descriptor.FindFieldByNumber(AsyncAuthRequest.PartnerTokenFieldNumber).MessageType.ClrType);
            Assert.Same(typeof(com.zenmerix.game.push.DeviceType), AsyncAuthRequest.Descriptor.FindFieldByNumber(AsyncAuthRequest.DeviceFieldNumber).MessageType.ClrType);
            Assert.Same(async, MmReflection.Descriptor.Dependencies[0]);
        }

        [Fact]
        public void EnvelopeWithNestedAndImportedMessagesRoundTrips()
        {
            var player = new Player { Name = "ann", WWWId = 12, Avatar = new Avatar { Url = "a.png" }, Rights = new AccessRights() };
            player.Rights.Rights.Add(new AccessRights.Types.Right { Name = "base" });
            var report = new StatusReport { GameId = 5, Status = GameStatus.InProgress, Configuration = new GameConfiguration { Name = "g", GameMode = GameConfiguration.Types.GameMode.Synchronous } };
            report.Players.Add(player);
            report.Clock.Add(new StatusReport.Types.PlayerClock { PlayerId = 1, Clock = new GameClock { Remaining = 90 } });
            var request = new GameStatusReportRequest();
            request.Reports.Add(report);
            var message = new Message { RequestNumber = 512, GameStatusReportRequest = request };

            Message parsed = Message.Parser.ParseFrom(message.ToByteArray());

            Assert.Equal(message, parsed);
            Assert.Equal(Message.RequestOneofCase.GameStatusReportRequest, parsed.RequestCase);
            Assert.Equal("base", parsed.GameStatusReportRequest.Reports[0].Players[0].Rights.Rights[0].Name);
            Assert.Equal(90, parsed.GameStatusReportRequest.Reports[0].Clock[0].Clock.Remaining);
        }
    }
}
