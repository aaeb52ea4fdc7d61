using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class MainSceneTests
{
    const string Start = "wait 7;tap StartButton;";
    /// <summary>A round of --game N won by key A (one success step a press), up to its last press.</summary>
    static readonly string Win = "wait 1.7;" + string.Concat(Enumerable.Repeat("key A;", 10));


    [Fact]
    public void TitlePageBlinksPlaysAndRecyclesFallingThings()
    {
        HostRun run = new HostRun("wait 7;show StartButton;show DotPattern;wait 0.2;show StartButton;tap TobiBig;tap TobiBig;wait 1.3;tap TobiBig;"
            + "tap Item_1;wait 2;show Items;show DotPattern;key Escape");
        Assert.True(run.Has(@"^7\.00 \[show\] .*StartButton/StartOn") && run.Has(@"^7\.20 \[show\] .*StartButton/StartOff"));
        Assert.True(run.Time(@"\[sound\] bgm/bgm_b") < 7);
        Assert.Equal(2, run.Count(@"\[sound\] eff/tobi_b"));
        Assert.True(run.Has(@"\[sound\] eff/(bubble_[ab]|collect_[ab]|slot_[a-dk])$"));
        Assert.True(HostRun.Y(run.Lines.First(l => l.Contains("Items/Item_3 ("))) > 0);
        // The dots keep their order: one that is higher at the second look went back on top.
        float[][] dots = run.Lines.Where(l => l.Contains("Dot(Clone) (")).GroupBy(HostRun.Secs).Select(g => g.Select(HostRun.Y).ToArray()).ToArray();
        Assert.Contains(Enumerable.Range(0, 88), i => dots[1][i] > dots[0][i]);
        Assert.True(run.Has(@"\[quit\]"));
    }

    // Without --game the session picks its games at random (GameAll.nextRandomGame); whichever comes, left alone
    // it times out. A win filling a heart is in FiveWinsStartTheEndingAndSnackTimeThenANewSession. A tap on the hearts
    // before any win has no heart to fly to.
    [Fact]
    public void SessionPlaysARandomGameThatFailsOnTimeoutThenAnotherFollows()
    {
        HostRun run = new HostRun(Start + "wait 1;show GUI_BGcolor;tap SlotNums;wait 21.3;show TobiFail;wait 3");
        float title = run.Time(@"\[sound\] voc/mw_");
        Assert.Single(run.Lines, l => l.Contains("[show] GUI_BGcolor/"));
        string[] games = run.Lines.Where(l => l.Contains("[scene] load game_")).ToArray();
        Assert.InRange(HostRun.Secs(games[0]) - title, 1.2f, 1.4f);
        Assert.InRange(run.Time(@"\[sound\] eff/tictoc") - title, 17.2f, 17.5f);
        float fail = run.Time(@"\[sound\] voc/ohoh");
        Assert.InRange(fail - title, 21, 21.2f);
        Assert.True(run.Has(@"\[show\] .*/TobiFail/FailSign "));
        Assert.True(HostRun.Secs(games[1]) > fail);
        Assert.NotEqual(games[0].Split(' ').Last(), games[1].Split(' ').Last());
        Assert.DoesNotContain(run.Lines, l => l.Contains("[error]"));
        Assert.False(run.Has(@"\[sound\] eff/success_c"));
    }

    [Fact]
    public void FiveWinsStartTheEndingAndSnackTimeThenANewSession()
    {
        HostRun run = new HostRun(Start + "wait 0.7;" + string.Concat(Enumerable.Repeat(Win + "wait 4.4;", 5))
            + "wait 12;drag 0,-3.1 0,0;wait 1.2;drag -3.5,-3.1 0,0;wait 1.2;drag 3.5,-3.1 0,0;wait 7", "--game 20");
        Assert.True(run.Time(@"\[sound\] eff/slot_b") > run.Time(@"\[sound\] voc/(great|awesome|cool)"));   // a win fills a heart
        float yeah = run.Time(@"\[sound\] voc/yeah_");
        float snack = run.Time(@"\[sound\] voc/snack_time_");
        Assert.Equal(5, run.Lines.Count(l => Regex.IsMatch(l, @"eff/slot_[hi]$") && HostRun.Secs(l) > yeah && HostRun.Secs(l) < snack));
        Assert.True(run.Time(@"\[sound\] bgm/bgm_snack") >= snack);
        float eat = run.Time(@"\[sound\] eff/snack_(burp|fart|fire|gold|ice|tougue)");
        float goodDog = run.Time(@"\[sound\] voc/good_dog_tobi");
        Assert.True(goodDog >= eat);
        Assert.Contains(run.Lines, l => l.Contains("[sound] voc/mw_") && HostRun.Secs(l) > goodDog + 5);
    }

    [Fact]
    public void HomeButtonTakesTwoTapsWithinThreeSecondsAndEscapeLeavesTheGame()
    {
        HostRun run = new HostRun(Start + "wait 2;tap HomeButton;wait 0.3;show HomeButton;wait 3;show HomeButton;tap HomeButton;wait 0.5;"
            + "tap HomeButton;wait 1.5;show StartButton;tap StartButton;wait 3;key Escape;wait 1", "--game 13");
        Assert.Equal(1, run.Count(@"\[show\] .*HomeButton/HomeConfirm"));
        float home = run.Time(@"\[scene\] unload game_13");
        Assert.Contains(run.Lines, l => l.Contains("[sound] bgm/bgm_b") && HostRun.Secs(l) > home);
        Assert.True(run.Has(@"\[show\] TitlePage/StartButton "));
        Assert.Contains(run.Lines, l => l.Contains("[scene] unload game_") && HostRun.Secs(l) > home + 3);
        Assert.False(run.Has(@"\[quit\]"));

        // Escape while the hearts of the ending fly: the ending stops, the hearts go back, and a new session is left alone.
        run = new HostRun(Start + "wait 0.7;" + string.Concat(Enumerable.Repeat(Win + "wait 4.4;", 4)) + Win
            + "wait 4.1;key Escape;wait 1.5;tap StartButton;wait 8;show EndHearts;wait 4", "--game 20");
        float escape = run.Time(@"\[scene\] unload game_3");
        Assert.True(run.Time(@"\[sound\] voc/yeah_") < escape);
        Assert.DoesNotContain(run.Lines, l => Regex.IsMatch(l, @"eff/slot_[hi]$|voc/snack_time_") && HostRun.Secs(l) > escape);
        Assert.False(run.Has(@"\[show\] .*/EndHeart_"));
        Assert.Contains(run.Lines, l => l.Contains("[scene] load game_") && HostRun.Secs(l) > escape);
        Assert.DoesNotContain(run.Lines, l => l.Contains("[scene] unload game_") && HostRun.Secs(l) > escape);
        Assert.DoesNotContain(run.Lines, l => l.Contains("[error]"));
    }

    [Fact]
    public void TappingEachBubblePopsItAndAllPoppedWins()
    {
        // Bubbles overlap at times and a tap pops the one in front, so the user taps round twice.
        string round = HostRun.Each(0, 5, i => "tap Bubble_" + i);
        HostRun run = new HostRun(Start + "wait 3;" + round + round + "wait 2", "--game 20");
        Assert.InRange(run.Count(@"\[sound\] eff/bubble_pop_[a-e]$"), 5, 10);
        Assert.Equal(1, run.Wins);
    }

    [Fact]
    public void CrossingOnRedHonksAndRestartsAndOnGreenTobiWalksBothHalves()
    {
        // A light starts red after each reset, turns green 1 to 4 s later and stays green 4 s: so it is green 4 to 5 s
        // after a reset, whatever the draw. A red tap resets the lights 1 s later; a green one, the second 2.5 s later.
        HostRun run = new HostRun(Start + "wait 2.5;tap Crossing;show BanIcon;wait 5.3;tap Crossing;wait 6.8;tap Crossing;wait 3", "--game 13");
        Assert.Equal(1, run.Count(@"\[sound\] eff/car_horn"));
        Assert.True(run.Has(@"\[show\] .*/BanIcon "));
        Assert.Equal(1, run.Wins);
    }
}
