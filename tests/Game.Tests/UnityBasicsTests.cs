using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    public class UnityBasicsTests
    {
        [Fact]
        public void SeededShuffleDealsTheSameOrderEveryTime()
        {
            List<int> first = Enumerable.Range(0, 52).ToList(), second = Enumerable.Range(0, 52).ToList(), other = Enumerable.Range(0, 52).ToList();
            first.ShuffleUnityRandom(1234);
            second.ShuffleUnityRandom(1234);
            other.ShuffleUnityRandom(4321);

            Assert.Equal(first, second);
            Assert.NotEqual(first, other);
            Assert.Equal(Enumerable.Range(0, 52), first.OrderBy(x => x));
        }
    }
}
