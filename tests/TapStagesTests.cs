// Tap stages played from the title page with --game N: the user taps at the right moments.
// A won round is the session's praise voice; a step before the last is a step sound.
using System.Linq;
using Xunit;

public class TapStagesTests
{
    static HostRun Play(int game, string commands)
    {
        return new HostRun("wait 7;tap StartButton;wait 2.5;" + commands, "--game " + game);
    }
    static string Repeat(int n, string commands) { return string.Concat(Enumerable.Repeat(commands + ";", n)); }

    // Right after the start every board is below Tobi: four quick jumps land on the three boards and the far side.
    // Each landing on a board is a step; the far side is the round's one success.
    [Fact]
    public void BoardJumpLandsOnThreeBoards()
    {
        HostRun run = Play(14, Repeat(4, "tap JumpButton;wait 0.75") + "wait 1");
        Assert.Equal(4, run.Count(@"\[sound\] eff/bounce$"));
        Assert.False(run.Has(@"eff/jump_fail"));
        Assert.Equal(3, run.Steps);
        Assert.Equal(1, run.Wins);
    }

    // Each tap comes once Tobi has fallen back onto the trampoline; the fourth bounce wins, and the session's Tobi
    // stays hidden for this game. The button's twinkle loop outlives the stage and stops in DOTween's safe mode.
    [Fact]
    public void TrampolineBouncesFourTimes()
    {
        HostRun run = Play(15, "tap TramButton;wait 2.9;tap TramButton;wait 3.3;tap TramButton;wait 3.8;tap TramButton;wait 2;show Tobi_GameStart;wait 4");
        Assert.Equal(3, run.Steps);
        Assert.Equal(1, run.Wins);
        Assert.True(run.Has(@"\[show\] .*Tobi_GameStart/TobiSucc "));
        Assert.False(run.Has(@"\[show\] .*Tobi_GameStart/Tobi "));
        float unload = run.Time(@"\[scene\] unload game_15");
        Assert.Equal(1, run.Lines.Count(l => l.Contains("[warning]") && l.Contains("MissingReferenceException") && HostRun.Secs(l) > unload));
        Assert.False(run.Has(@"\[error\]"));
    }

    // The first obstacle rolls into Tobi before any tap: he fails and starts again. Then he keeps jumping while the
    // obstacles roll in; the third one passed finishes the ride.
    [Fact]
    public void BikeJumpFailsOnAHitThenPassesThreeObstacles()
    {
        HostRun run = Play(18, "wait 3;" + Repeat(15, "tap BikeButton;wait 0.7"));
        Assert.True(run.Time(@"eff/jump_fail") < run.Time(@"\[sound\] eff/slot_[def]$"));
        Assert.Equal(2, run.Steps);
        Assert.Equal(1, run.Wins);
    }

    [Fact]
    public void MosquitoesAreSquashedOneTapEach()
    {
        HostRun run = Play(21, "wait 1;" + HostRun.Each(1, 6, i => "tap Mosquito" + i) + "wait 1");
        Assert.Equal(5, run.Steps);
        Assert.Equal(1, run.Wins);
    }

    // 28: the water tip sprays while held and follows the finger; two hits put each fire out; 58 follows: one
    // hit fills each tub; then 60: two taps cook each pot.
    [Fact]
    public void FiresTubsAndPotsTakeTheWater()
    {
        string fires = "press WaterTip;move 3,-2;show WaterTip;release;"
            + HostRun.Each(1, 3, i => "tap Fire" + i + ";wait 0.4;tap Fire" + i) + "wait 6;";
        string tubs = HostRun.Each(1, 3, i => "tap Tub" + i) + "wait 6;";
        string pots = HostRun.Each(1, 3, i => "tap Pot" + i) + "wait 1.3;" + HostRun.Each(1, 3, i => "tap Pot" + i) + "wait 1";
        HostRun run = Play(28, fires + tubs + pots);
        Assert.True(run.Time(@"\[sound\] eff/water_running_loop$") < run.Time(@"\[sound\] stop eff/water_running_loop$"));
        Assert.InRange(HostRun.X(run.Lines.First(l => l.Contains("/WaterTip ("))), 2.9f, 3.1f);
        Assert.True(run.Time(@"\[scene\] load game_58") < run.Time(@"\[scene\] load game_60"));
        Assert.Equal(6, run.Steps);
        Assert.Equal(3, run.Wins);
    }

    // 39: three taps a step, three steps a peanut; 40 follows: each nail is driven in from where it starts.
    [Fact]
    public void PeanutsCrackAndNailsGoIn()
    {
        string peanuts = HostRun.Each(1, 3, i => Repeat(9, "tap Peanut" + i)) + "wait 6;";
        string nails = HostRun.Each(1, 3, i => Repeat(9, "tap Nail" + i)) + "wait 1";
        HostRun run = Play(39, peanuts + nails);
        Assert.Equal(9, run.Count(@"\[sound\] eff/peanut_crack_[ab]$"));
        Assert.True(run.Has(@"\[scene\] load game_40"));
        Assert.Equal(2, run.Wins);
    }

    [Fact]
    public void TobiHopsPastTheFlag()
    {
        HostRun run = Play(41, Repeat(30, "tap HopArea") + "wait 1");
        Assert.True(run.Count(@"\[sound\] eff/tobi_c$") > 15);
        Assert.Equal(1, run.Wins);
    }

    // The dolls sweep past the middle while the user keeps shooting; three dusty dolls cleaned win.
    [Fact]
    public void WaterGunCleansThreeDolls()
    {
        HostRun run = Play(47, Repeat(16, "tap WaterGun;wait 0.9") + "wait 1");
        Assert.Equal(3, run.Count(@"\[sound\] eff/bubble_pop_e$"));
        Assert.Equal(1, run.Wins);
    }

    // Three Spine candles and two Animator candles, each out after its own two to four blows.
    [Fact]
    public void CandlesGoOutAfterTheirBlows()
    {
        HostRun run = Play(5099, HostRun.Each(1, 5, i => Repeat(5, "tap Candle" + i + ";wait 0.15")) + "wait 1");
        Assert.Equal(2, run.Count(@"\[log\] ------[234]$"));
        Assert.Equal(4, run.Steps);
        Assert.Equal(1, run.Wins);
    }

    [Fact]
    public void PumpedBalloonPopsOnTheCrocodile()
    {
        HostRun run = Play(53, Repeat(12, "tap Pump;wait 0.15") + "wait 1");
        Assert.True(run.Time(@"\[sound\] eff/popping_a") <= run.Time(@"\[sound\] eff/tobi_eat_d"));
        Assert.Equal(1, run.Wins);
    }
}
