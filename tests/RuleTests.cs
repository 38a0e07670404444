/*
 * Checks ScoreData merging and progress rules: a merge keeps every flag set in either score and
 * recounts the stars, and neither replaying a level nor gate timing may undo progress.
 */
using UnityEngine;
using Xunit;

public class RuleTests
{
    [Fact]
    public void MergedScoreCountsItsStarsFromTheMergedFlags()
    {
        ScoreData won = new ScoreData(false, true, true);
        // Flags combine as OR: (false, true, true) merged with (true, false, true) gives all three
        // flags, so 3 stars.
        won.Merge(new ScoreData(true, false, true));
        Assert.True(won.isNoFatality && won.isCollectAllCoin && won.isGameComplete);
        Assert.Equal(3, won.totalStar);

        ScoreData worse = new ScoreData(false, false, true);
        // Merging a better score into a worse one upgrades it as well.
        worse.Merge(new ScoreData(true, true, true));
        Assert.Equal(3, worse.totalStar);
    }
}

public class ProgressRuleTests
{
    [Fact]
    public void WinningALowerLevelAgainKeepsTheUnlockedLevel()
    {
        Game.Fresh();
        GameData.LoadData();
        // Level 3 is already unlocked, so finishing level 1 must not lower it.
        GameData.SetUnlockedLevel(3);
        Level level = Game.Play(1);
        Game.Touch(level.player, Game.Make("FinishSign", null, "Untagged", typeof(BoxCollider2D)).transform);
        Assert.Equal(3, GameData.GetUnlockedLevel());
        Assert.Equal(2, GameData.GetScoreData(1).totalStar);
        Assert.False(GameData.GetScoreData(1).isCollectAllCoin);
    }

    [Fact]
    public void GateOpenedDownClosesUpwardAndReopeningCancelsAPendingClose()
    {
        Game.Fresh();
        GateUpDown gate = null;
        Game.Scene("level_1", () =>
        {
            gate = Game.Put<GateUpDown>(0, 0);
            gate.bottomPos = -2;
            gate.speed = 10;
        });
        gate.OpenDown();
        Engine.Step(11);
        Assert.Equal(-2, gate.transform.position.y);
        // Close(0.2) is delayed; opening again right away cancels it, so the gate stays down.
        gate.Close(0.2f);
        gate.OpenDown();
        Engine.Step(30);
        Assert.Equal(-2, gate.transform.position.y);
        // Close with no delay lifts the gate back to 0 at speed 10 within 12 steps.
        gate.Close(0);
        Engine.Step(12);
        Assert.Equal(0, gate.transform.position.y);
    }
}
