using Xunit;

public class RuleTests
{
    [Fact]
    public void MergedScoreCountsItsStarsFromTheMergedFlags()
    {
        ScoreData won = new ScoreData(false, true, true);
        won.Merge(new ScoreData(true, false, true));
        Assert.True(won.isNoFatality && won.isCollectAllCoin && won.isGameComplete);
        Assert.Equal(3, won.totalStar);

        ScoreData worse = new ScoreData(false, false, true);
        worse.Merge(new ScoreData(true, true, true));
        Assert.Equal(3, worse.totalStar);
    }
}
