// The game's own random helpers that the stages rest on (shuffled slots, chance rolls).
using System.Linq;
using Xunit;

public class UtilTests
{
    [Fact]
    public void ShuffleKeepsEveryElementAndCanLeaveTheLastInPlace()
    {
        bool stayed = false;
        for (int i = 0; i < 300 && !stayed; i++)
        {
            int[] a = ArrUtil.Shuffle(new[] { 0, 1, 2 });
            Assert.Equal(new[] { 0, 1, 2 }, a.OrderBy(x => x));
            stayed = a[2] == 2;
        }
        Assert.True(stayed);
    }

    [Fact]
    public void PercentHundredAlwaysPassesAndZeroNever()
    {
        for (int i = 0; i < 1000; i++)
        {
            Assert.True(RandomUtil.percent(100));
            Assert.False(RandomUtil.percent(0));
        }
    }
}
