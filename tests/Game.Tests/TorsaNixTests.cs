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
    }
}
