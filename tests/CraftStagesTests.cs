// Craft stages played from the host as a user would, each through to the won round (the heart fills and
// the stage unloads), except colour match 2499, played for one hand.
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class CraftStagesTests
{
    const string Start = "wait 7;tap StartButton;";

    static HostRun Play(int game, string commands) { return new HostRun(Start + commands, "--game " + game); }

    /// <summary>The round was won and the stage closed, with no script error on the way; gives the round's lines.</summary>
    static string[] Won(HostRun run, int game)
    {
        int end = System.Array.FindIndex(run.Lines, l => l.Contains("[scene] unload game_" + game));
        Assert.True(end > 0, "game " + game + " did not close\n" + string.Join("\n", run.Lines.TakeLast(40)));
        string[] round = run.Lines.Take(end).ToArray();
        Assert.Contains(round, l => l.Contains("eff/success_c"));
        Assert.DoesNotContain(round, l => l.Contains("voc/ohoh"));
        Assert.DoesNotContain(round, l => Regex.IsMatch(l, @"\[error\] (?!no active object)"));
        return round;
    }

    // The dish (cone) comes in to its place in the stage, which sits half a unit right of the origin (seen after its
    // entry and before a first catch steps it down), and follows the finger left and right; the user keeps it under
    // whatever falls.
    [Theory]
    [InlineData(16, "dish", "Sandwich", 7, 36)]
    [InlineData(17, "cone", "IceCream", 3, 18)]
    public void CatchingTheFallingPartsStacksThemAndWins(int game, string dish, string part, int parts, int looks)
    {
        Assert.True(Play(game, "wait 2.9;show " + dish).Has(@"\[show\] stage_" + game + "/game/" + dish + @" \(0\.50,-3\.20\)"));
        // Pressed before the first catch, which moves the dish's collider up onto the stack.
        string follow = string.Concat(Enumerable.Repeat("move game/" + part + "(Clone);wait 0.5;", looks));
        HostRun run = Play(game, "wait 2.5;press " + dish + ";" + follow + "release;wait 5");
        Assert.Equal(parts, Won(run, game).Count(l => l.Contains("eff/catch")));
    }

    // A decoration comes in to its place in the stage, which sits half a unit right of the origin.
    [Fact]
    public void CakeDecorationsDroppedOnTheSpotsWin()
    {
        HostRun run = Play(32, "wait 3;show deco_0;drag deco_0 cake_spot_0_mark;wait 0.5;drag deco_1 cake_spot_1_mark;wait 0.5;"
            + "drag deco_2 cake_spot_2_mark;wait 6");
        Assert.Contains(run.Lines, l => l.Contains("[show] stage_32/game/deco_0 (-3.50,-4.00)"));
        Assert.Equal(3, run.Count(@"eff/slot_j_[abc]"));
        Won(run, 32);
    }

    [Fact]
    public void SnowmanPartsFixedRowByRowWin()
    {
        HostRun run = Play(33, "wait 2.5;drag hat_1 hat_spot;wait 1;drag scarf_0 scarf_spot;wait 1;"
            + "drag buttons_2 buttons_spot;wait 6");
        Assert.Equal(3, run.Count(@"eff/slot_j_[abc]"));
        Won(run, 33);
    }

    [Fact]
    public void PaintingTheFiveNailsWins()
    {
        HostRun run = Play(24, "wait 2.5;drag polish_0 nail_0;drag polish_1 nail_1;drag polish_2 nail_2;"
            + "drag polish_0 nail_3;drag polish_1 nail_4;wait 6");
        Assert.Equal(5, run.Count(@"eff/slot_j_slot_j_d"));
        Won(run, 24);
    }

    // The user does not know the shown colour: each polish is tried on each nail. A wrong one shakes the
    // hand; the right one on the two bare nails finishes the hand.
    [Fact]
    public void ColourMatchShakesOnAWrongColourAndFinishesAHand()
    {
        string tries = string.Concat(from c in Enumerable.Range(0, 3) from n in Enumerable.Range(0, 5)
                                     select "drag polish_" + c + " nail_" + n + ";wait 0.3;");
        HostRun run = Play(2499, "wait 2.5;" + tries + "show hands_done");
        Assert.True(run.Has(@"eff/jump_fail"));
        Assert.True(run.Has(@"\[show\] .*hands_done/hand_done_0 "));
        Assert.False(run.Has(@"\[error\]"));
    }

    // The three rows show three different jars: turning the middle row right and the bottom row left lines
    // them up, at once or after a second go.
    [Fact]
    public void TurningTheJamRowsAlikeWins()
    {
        HostRun run = Play(51, "wait 3.5;drag jam_row_1 3,0;wait 0.8;drag jam_row_2 -3,-2.6;wait 0.8;"
            + "drag jam_row_1 3,0;wait 0.8;drag jam_row_2 -3,-2.6;wait 5");
        Won(run, 51);
    }

    [Fact]
    public void GearsInPlaceTurnTheMachineAndTheCrocoEatsACake()
    {
        HostRun run = Play(54, "wait 4.2;drag gear_a gear_hint_a;wait 0.7;drag gear_b gear_hint_b;wait 0.7;"
            + "drag gear_c gear_hint_c;wait 5");
        Assert.True(run.Has(@"eff/wheel_a"));
        Assert.True(run.Has(@"eff/tobi_eat_d"));
        Won(run, 54);
    }

    // Three of the five pipes are offered; the user drags each pipe there is to its place. Each muffin then
    // pops, rolls on past x 9.3 and goes (the user looks for it) before the stage closes.
    [Fact]
    public void PipesInPlaceWinAndTheMuffinsRoll()
    {
        string pipes = string.Concat(Enumerable.Range(1, 5).Select(i => "drag pipe_" + i + " pipe_hint_" + (i - 1) + ";wait 0.7;"));
        HostRun run = Play(55, "wait 3.5;" + pipes + HostRun.Each(0, 40, i => "wait 0.25;show muffin_0;show muffin_1"));
        Assert.Equal(2, run.Count(@"eff/pop$"));
        float closed = run.Time(@"\[scene\] unload game_55");
        Assert.True(run.Time(@"\[show\] muffin_0 not active") < closed);
        Assert.True(run.Time(@"\[show\] muffin_1 not active") < closed);
        Won(run, 55);
    }

    // A snack comes in to its place in the stage, which sits half a unit right of the origin.
    [Fact]
    public void FeedingEachMonsterItsSnackWins()
    {
        HostRun run = Play(56, "wait 3;show snack_0;drag snack_0 monster_0;wait 0.5;drag snack_1 monster_1;wait 0.5;"
            + "drag snack_2 monster_2;wait 6");
        Assert.Contains(run.Lines, l => l.Contains("[show] stage_56/game/snack_0 (-4.50,-3.50)"));
        Assert.Equal(3, run.Count(@"eff/tobi_eat_[ad]"));
        Won(run, 56);
    }
}
