// Piece stages played from the title page with --game N: the user drags each piece onto its target.
// A won round is the session's praise voice; each fit before the last is a step sound.
using System.Linq;
using Xunit;

public class PieceStagesTests
{
    static HostRun Play(int game, string commands)
    {
        return new HostRun("wait 7;tap StartButton;wait 3;" + commands, "--game " + game);
    }

    // Only the slot at the top takes its shoe; the user tries every shoe there, then waits for the scroll. Each
    // shoe that fits sounds the stage's fit sound, each one sent back its fail sound.
    [Theory]
    [InlineData(1, 4, "3,3")]
    [InlineData(5, 5, "3,0")]
    public void ShoesFitTheTopSlotOneAfterAnother(int game, int shoes, string top)
    {
        string round = HostRun.Each(0, shoes, i => "drag shoe_" + i + " " + top) + "wait 1.5;";
        HostRun run = Play(game, string.Concat(Enumerable.Repeat(round, shoes)));
        Assert.Equal(shoes, run.Count(@"eff/slot_j_[a-e]$"));
        Assert.True(run.Has(@"eff/jump_fail$"));
        Assert.Equal(shoes - 1, run.Steps);
        Assert.Equal(1, run.Wins);
    }

    // A sock comes in to its place among the socks, which sit half a unit right of the origin.
    [Fact]
    public void SocksMakeAPair()
    {
        HostRun run = Play(3, "show sock_a;drag sock_a sock_b;wait 1");
        Assert.Contains(run.Lines, l => l.Contains("[show] stage_3/game/socks/sock_a (-3.50,-1.00)"));
        Assert.Equal(1, run.Wins);
    }

    // Games 2, 4, 6 and 8 follow one another; 4 and 8 flash the bands at the end, 8 with the robot's sound.
    // A band comes in to its place in the stage, which sits half a unit right of the origin.
    [Fact]
    public void BandsStickToTheirSpotsInAllFourGames()
    {
        string four = HostRun.Each(0, 4, i => "drag band_" + i + " band_spot_" + i), six = HostRun.Each(0, 6, i => "drag band_" + i + " band_spot_" + i);
        HostRun run = Play(2, "show band_0;" + four + "wait 6.5;" + six + "wait 6.5;" + four + "wait 6.5;" + six + "wait 1");
        Assert.Contains(run.Lines, l => l.Contains("[show] stage_2/game/band_0 (-5.50,2.70)"));
        Assert.Equal(4, run.Wins);
        Assert.True(run.Count(@"eff/slot_j_[a-e]$") >= 12);
        Assert.True(run.Has(@"\[sound\] eff/Robot$"));
    }

    // One scarf fits; the user tries each on the boy (7), then on the cat (11). A scarf comes in to its place in the
    // stage, which sits half a unit right of the origin.
    [Fact]
    public void OnlyTheTargetScarfFitsBoyThenCat()
    {
        string scarves = HostRun.Each(0, 3, i => "drag scarf_" + i + " 3,1");
        HostRun run = Play(7, "show scarf_0;" + scarves + "wait 6.5;" + scarves + "wait 1");
        Assert.Contains(run.Lines, l => l.Contains("[show] stage_7/game/scarf_0 (-5.50,1.80)"));
        Assert.Equal(2, run.Wins);
    }

    // One spot shows at a time; the user tries the pencils in turn until all five sit.
    [Fact]
    public void PencilsFillTheSpotsShownOneByOne()
    {
        string round = HostRun.Each(0, 5, i => "drag pencil_" + i + " " + (-4 + 2 * i) + ",2");
        HostRun run = Play(9, string.Concat(Enumerable.Repeat(round, 5)));
        Assert.Equal(4, run.Steps);
        Assert.Equal(1, run.Wins);
    }

    [Fact]
    public void FoodOverTheMouthShowsAHintAndIsEaten()
    {
        HostRun run = Play(10, "press food_0;move dog_mouth;show dog_mouth;release;" + HostRun.Each(0, 3, i => "drag food_" + (i + 1) + " dog_mouth") + "wait 1");
        Assert.True(run.Has(@"\[show\] .*dog_hint_0 "));
        Assert.Equal(1, run.Wins);
    }

    // A ball against the wall shows its fail sign; balls that touch the goal count.
    [Fact]
    public void BallsOnTheGoalCountAndTheWallShowsTheFailSign()
    {
        HostRun run = Play(48, "drag ball_0 0,2;show ball_0;drag ball_0 6,-4;drag ball_1 4,-4;drag ball_2 2,-4;wait 1");
        Assert.True(run.Has(@"\[show\] .*ball_fail_0 "));
        Assert.Equal(1, run.Wins);
    }

    // A piece dropped away from the numbers goes back; on a number it counts, once: moved on to the next number it
    // counts no more.
    [Fact]
    public void PiecesOnNumberedTargetsCount()
    {
        string pieces = HostRun.Each(0, 3, i => "drag piece_" + i + " number_" + (i + 1) + ";drag piece_" + i + " number_" + ((i + 1) % 3 + 1));
        HostRun run = Play(26, "drag piece_0 -2,-3;wait 0.6;show piece_0;" + pieces + "wait 1");
        Assert.True(run.Has(@"\[show\] .*piece_0 \(-6\.00,2\.16\)"));
        Assert.Equal(2, run.Steps);
        Assert.Equal(1, run.Wins);
    }
}
