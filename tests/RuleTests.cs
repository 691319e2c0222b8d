/*
 * Checks the game's rules on plain data built in code, with no scene loaded: the road curve maths,
 * number padding, which stages count as progress, and how wins and world progress are kept.
 */
using UnityEngine;
using Xunit;

public class RuleTests
{
    static StageData stage(float min, float max)
    {
        // Sets only the stage's time range; a min of -1 marks a popup sequence with no progress,
        // while a min of 0 or more makes a timed stage.
        return new StageData { stageTime = new MinMax { min = min, max = max } };
    }

    [Fact]
    public void roadFormulaGivesHeightAndAngleAndJoinsTheOldCurve()
    {
        Fx old = new Fx(2, 0.5f, 3, 0.25f, 0.1f);
        // Traced: 2·sin(0.5·1.3 = 0.65) + 3·cos(0.25·1.3 = 0.325) + 0.1·1.3 = 0.13; the angle is
        // the arctangent of the slope 2·0.5·cos(0.65) − 3·0.25·sin(0.325) + 0.1, in degrees.
        Assert.Equal(2 * Mathf.Sin(0.65f) + 3 * Mathf.Cos(0.325f) + 0.13f, old.getY(1.3f), 4);
        Assert.Equal(Mathf.Atan(Mathf.Cos(0.65f) - 0.75f * Mathf.Sin(0.325f) + 0.1f) * Mathf.Rad2Deg, old.getAngle(1.3f), 3);
        Fx next = new Fx(1, 1, 0, 0, 0);
        // adjustHeight(old, 4) shifts next so both curves meet at x 4; a copy made with new
        // Fx(next) keeps that shift, so from x 4 to 5 it rises by sin(5) − sin(4).
        next.adjustHeight(old, 4);
        Assert.Equal(old.getY(4), next.getY(4), 4);
        Assert.Equal(old.getY(4) + Mathf.Sin(5) - Mathf.Sin(4), new Fx(next).getY(5), 4);
    }

    [Fact]
    public void digitsArePaddedWithZerosAndKeepTheLastOnes()
    {
        Assert.Equal("07", Utils.getDigitsNumber(7, 2));
        // 123 in two digits gives 23: the lowest digits stay and the rest are dropped.
        Assert.Equal("23", Utils.getDigitsNumber(123, 2));
    }

    [Fact]
    public void progressStagesSkipPopupSequencesAndEndInNull()
    {
        StageData popup = stage(-1, -1), first = stage(2, 3), second = stage(2, 3);
        LevelData level = new LevelData { stages = new StageData[] { popup, first, popup, second } };
        // The index counts only non-popup stages, so 0 and 1 skip the popups, and an index past
        // the last gives null.
        Assert.Same(first, level.getProgressStage(0));
        Assert.Same(second, level.getProgressStage(1));
        Assert.Null(level.getProgressStage(2));
    }

    [Fact]
    public void stageTimesMarkPopupsAndProgressAndAWinStaysUntilCleaned()
    {
        Assert.True(stage(-1, 0).isATransitionSequence());
        Assert.False(stage(-1, 0).hasProgress());
        StageData timed = stage(0, 3);
        Assert.False(timed.isATransitionSequence());
        Assert.True(timed.hasProgress());
        timed.setWon(true);
        // setWon(false) does not undo a win; only cleanProgress clears it.
        timed.setWon(false);
        Assert.True(timed.isWon());
        timed.cleanProgress();
        Assert.False(timed.isWon());
    }

    [Fact]
    public void worldProgressIsAPercentRoundedDown()
    {
        StageData[] stages = { stage(-1, -1), stage(2, 3), stage(2, 3), stage(2, 3) };
        stages[1].setWon(true);
        stages[3].setWon(true);
        WorldData world = new WorldData { levels = new LevelData[] { new LevelData { stages = stages } } };
        // Two won of three progress stages is 66.67 %, rounded down to 66; with only a popup stage
        // left there is nothing to count and the result is 0.
        Assert.Equal(66, world.getProgress());
        world.levels[0].stages = new StageData[] { stages[0] };
        Assert.Equal(0, world.getProgress());
    }
}
