using System.Linq;
using Xunit;

public class GestureStagesTests
{
    const string Start = "wait 8;tap StartButton;wait 3;";

    // The session's win (Tobi's cheer) comes before the stage unloads, and the stage ran without errors.
    static void Won(HostRun run, int game)
    {
        float unload = run.Time(@"\[scene\] unload game_" + game);
        Assert.True(run.Time(@"\[sound\] eff/tobi_") < unload);
        string[] errors = run.Lines.TakeWhile(l => !l.Contains("unload game_" + game)).Where(l => l.Contains("[error]")).ToArray();
        Assert.True(errors.Length == 0, string.Join("\n", errors));
    }

    [Fact]
    public void BrushingEachToothCleansItStepByStepAndAllCleanWins()
    {
        HostRun run = new HostRun(Start + "press 0,-3;move tooth0;wait 2;show bubble(Clone);move tooth1;wait 2;move tooth2;wait 2;move tooth3;wait 2.2;release;wait 4", "--game 23");
        run.Time(@"\[sound\] eff/brush_teeth_[ab]");
        Assert.True(run.Has(@"\[show\] .*/bubble\(Clone\) "));
        Assert.Equal(3, run.Count(@"\[sound\] eff/slot_[def]"));
        Assert.True(run.Time(@"\[sound\] eff/bubble_c") <= run.Time(@"\[sound\] eff/tobi_"));
        Won(run, 23);
    }

    // The mouse's star is let go at the last star and then dragged on from there to close the loop.
    [Fact]
    public void DrawingRoundBothStarsWithTouchAndMouseWins()
    {
        HostRun run = new HostRun(Start + "drag star_touch star_a0 star_a1 star_a2 star_a3 start_a;"
            + "drag star_mouse star_b0 star_b1 star_b2 star_b3;drag star_mouse start_b;wait 4", "--game 29");
        run.Time(@"\[log\] Unity Editor");
        Assert.Equal(6, run.Count(@"\[sound\] eff/slot_j_[a-e]$"));
        Assert.Equal(5, run.Count(@"\[sound\] eff/slot_j_slot_j_d"));
        Won(run, 29);
    }

    [Theory]
    [InlineData(36, "flutter", 2)]
    [InlineData(37, "flutter", 0)]
    [InlineData(38, "wheel_a", 4)]
    public void SpinningThePropellerByACircularDragChargesItAndWins(int game, string loop, int steps)
    {
        string circle = string.Concat(Enumerable.Repeat(" -4,1.5 -6.17,-2.25 -1.83,-2.25", 17));
        HostRun run = new HostRun(Start + "drag propeller" + game + circle + ";wait 4", "--game " + game);
        run.Time(@"\[sound\] eff/" + loop);
        Assert.Equal(steps, run.Count(@"\[sound\] eff/slot_[def]"));
        Won(run, game);
    }

    [Fact]
    public void PullingEachStringPopsConfettiAndAllPulledWins()
    {
        // One quick pull of each handle, 1.8 units down: its hinge draws the string's end after it.
        HostRun run = new HostRun(Start + "drag pull0 -5,-2.5;drag pull1 0,-2.5;drag pull2 5,-2.5;wait 4", "--game 45");
        Assert.Equal(3, run.Count(@"\[sound\] eff/popping_[ab]"));
        Won(run, 45);
    }
}
