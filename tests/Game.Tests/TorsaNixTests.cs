using System.Collections.Generic;
using TorsaNix.Foundation;
using TorsaNix.Network.RestApi;
using TorsaNix.Utils;
using Xunit;

namespace Game.Tests
{
    public class TorsaNixTests
    {
        [Fact]
        public void LeaderboardDataIsBuiltOnlyFromValidValues()
        {
            Builder<UserLeaderboardData>.BuilderErrors[] errors;

            UserLeaderboardData data = new UserLeaderboardData.Builder().Rank(3).Score(120).Context(new string('x', 200)).Build(out errors);
            Assert.Null(errors);
            Assert.Equal(3, data.Rank);
            Assert.Equal(120, data.Score);

            Assert.Null(new UserLeaderboardData.Builder().Context(new string('x', 201)).Build(out errors));
            Assert.Equal("Context", Assert.Single(errors).Field);
        }

        [Fact]
        public void NotificationsReachTheObserversOfTheirNameAndOfTheirSubject()
        {
            var center = new NotificationCenter();
            object chat = new object(), otherChat = new object();
            var received = new List<string>();
            center.AddObserver(this, "Entry", n => received.Add("any " + (n.Subject == chat)));
            center.AddObserver(this, "Entry", n => received.Add("chat"), chat);
            center.AddObserver(this, "History", n => received.Add("history"));

            center.PostNotification(new Notification("Entry", otherChat));
            center.PostNotification(new Notification("Entry", chat));
            Assert.Equal(new[] { "any False", "any True", "chat" }, received);

            center.RemoveObserver(this, "Entry");
            center.PostNotification(new Notification("Entry", chat));
            Assert.Equal(3, received.Count);
        }
    }
}
