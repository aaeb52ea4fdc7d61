/*
 * Drives the host's promotion page as a user would. The first test types one whole script through
 * HostRun and checks the icon rotation, the list's layout, scrolling and closing from the printed
 * lines. The second keeps one host open in a HostSession, so each step can read the digits the
 * gate spells out and type them back in the next step. Digits turns the last spelled gate line
 * into numbers, and SingleUrl takes the expected store address from the game's code, so the test
 * follows that code.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Xunit;

// Needs a network interface up: the promotion page shows only with a network (WifiConnection.chk).
public class PromotionTests
{
    [Fact]
    public void ListLoadsWithoutThisAppIconsRotateAndTheListScrollsAndCloses()
    {
        HostRun run = new HostRun("wait 11;show LinkPageIcon;tap LinkPageIcon;wait 1;show List;show;"
            + "drag subList_0 0,-3;show List;wait 0.5;show List;"
            + "drag subList_0 0,1.5;show List;wait 0.5;show List;wait 0.5;show List;"
            + "drag subList_2 0,0;wait 0.5;show List;"
            + "tap LinkPageHomeButton;wait 1;show LinkPageSub;show;tap LinkPageIcon;wait 1;key Escape;wait 0.5;show LinkPageSub");
        // The icon's tap sound marks the moment the page opened; icon lines before it show the
        // title's rotation.
        float tap = run.Time(@"\[sound\] eff/bubble_a");
        string[] icons = run.Lines.Where(l => l.Contains("[screen] icon") && HostRun.Secs(l) < tap).TakeLast(2).ToArray();
        Assert.InRange(HostRun.Secs(icons[1]) - HostRun.Secs(icons[0]), 3.95f, 4.05f);
        Assert.NotEqual(icons[0].Split(' ').Last(), icons[1].Split(' ').Last());
        Assert.False(run.Has(@"\[screen\] icon icon_[ad]"));
        Assert.Equal(2, run.Lines.Count(l => l.Contains("/LinkPageIcon/") && HostRun.Secs(l) < tap));

        // Three entries (this app's own left out), one under another at 0.867 scale: 4 units x 0.867 + 0.15 apart.
        float opened = HostRun.Secs(run.Lines.First(l => l.Contains("/List/subList_0")));
        // Distinct drops the duplicate lines printed by "show List;show;" at the same moment,
        // leaving one Y per entry, top first.
        float[] entries = run.Lines.Where(l => l.Contains("/List/subList_") && HostRun.Secs(l) == opened).Distinct().Select(l => HostRun.Y(l)).ToArray();
        Assert.Equal(3, entries.Length);
        Assert.InRange(entries[0] - entries[1], 3.6f, 3.64f);
        Assert.InRange(entries[1] - entries[2], 3.6f, 3.64f);
        // Grouping by time keeps one Y per look, so list[0] to list[6] are the seven "show List"
        // commands in order: open, after the pull down, 0.5 s later, after the push up, two more
        // 0.5 s apart, then after the drag toward the bottom.
        float[] list = run.Lines.Where(l => l.Contains("/LinkPageSub/List (")).GroupBy(HostRun.Secs).Select(g => HostRun.Y(g.First())).ToArray();
        Assert.Equal(2.95f, list[0]);
        Assert.True(list[1] < 2.95f && list[2] == 2.95f, "pulled below the top, it snaps back");
        Assert.True(list[3] < list[4] && list[4] == list[5], "released, it coasts on and stops");
        Assert.Equal(7.75f, list[6]);   // pushed past the bottom, it snaps back

        // The title (IntroStartButton) hides while the list is open; home brings it back with the icon.
        float home = run.Time(@"\[show\] LinkPageSub not active");
        Assert.DoesNotContain(run.Lines, l => HostRun.Secs(l) == opened && l.Contains("IntroStartButton"));
        Assert.Contains(run.Lines, l => HostRun.Secs(l) == home && l.Contains("IntroStartButton"));
        Assert.Contains(run.Lines, l => l.Contains("[screen] icon") && HostRun.Secs(l) > tap && HostRun.Secs(l) <= home);
        Assert.Equal(2, run.Count(@"\[show\] LinkPageSub not active"));   // and Escape closes it too
    }

    [Fact]
    public void GateOpensTheTappedEntrysLinkWithTheSpelledDigits()
    {
        using HostSession host = new HostSession();
        string[] step = host.Step("wait 6.5;tap LinkPageIcon;wait 1;tap subList_0;wait 1");
        Assert.Equal(2, step.Count(l => l.Contains("[sound] eff/bubble_a")));
        Assert.Contains(step, l => Regex.IsMatch(l, @"\[screen\] key popup_[bcd]\.png"));
        int[] code = Digits(step);

        // Each digit plus one, wrapped at ten, so no digit matches: a code 3, 9, 0, 5 becomes 4,
        // 0, 1, 6.
        int[] wrong = code.Select(d => (d + 1) % 10).ToArray();
        // The last wrong digit is held with press, so NumberText is looked at while held, after
        // release, 0.05 s and 0.3 s later; x[3] must be back at 0 once the shake ends.
        step = host.Step($"tap Num{wrong[0]};tap Num{wrong[1]};tap Num{wrong[2]};press Num{wrong[3]};show NumberText;"
            + "release;show NumberText;wait 0.05;show NumberText;wait 0.3;show NumberText;show L_Number");
        float[] x = step.Where(l => l.Contains("/NumberText (")).Select(l => HostRun.X(l)).ToArray();
        Assert.True(x.Take(3).Any(v => v != 0), "a wrong number shakes the page");
        Assert.Equal(0, x[3]);
        Assert.Equal(4, step.Count(l => l.Contains("/Question")));
        Assert.DoesNotContain(step, l => l.Contains("[url]"));

        step = host.Step($"tap Num{code[0]};tap Num{code[1]};tap ParentBack;show L_Number");
        Assert.Equal(3, step.Count(l => l.Contains("/Question")));   // back took the second digit away
        // Escape closes the gate: the home button's collider is back and the parent page hides
        // after 0.6 s.
        step = host.Step("key Escape;show LinkPageHomeButton;wait 0.6;show ParentPage");
        Assert.Contains(step, l => l.Contains("LinkPageHomeButton (") && l.Contains("BoxCollider2D"));
        Assert.Contains(step, l => l.Contains("ParentPage not active"));

        step = host.Step("tap subList_1;wait 1");
        // The popup's letter says which entry was tapped and picks the expected store id from the
        // map below.
        string entry = Regex.Match(string.Join("\n", step), @"key popup_(\w)\.png").Groups[1].Value;
        code = Digits(step);
        step = host.Step($"tap Num{code[0]};tap Num{code[1]};tap Num{code[2]};tap Num{code[3]};wait 0.6");
        string app = new Dictionary<string, string> { ["b"] = "samplebee", ["c"] = "samplecat", ["d"] = "sampledog" }[entry];
        Assert.Contains(step, l => l.EndsWith("[url] https://play.google.com/store/apps/details?id=com.example." + app));

        // ParentPageSingle: opened by the button standing in for its inspector-wired click.
        code = Digits(host.Step("tap StoreButton;wait 1"));
        step = host.Step($"tap Num{code[0]};tap Num{code[1]};tap Num{code[2]};tap Num{code[3]};wait 0.2");
        Assert.Contains(step, l => l.EndsWith("[url] " + SingleUrl()));
    }

    /// <summary>The store address that ParentPageSingle fixes in its Awake, read from the game's code.</summary>
    static string SingleUrl([CallerFilePath] string here = "")
    {
        // The path starts from this test file's own source location, filled in by the compiler, so
        // the game's code must sit in src beside the tests folder.
        string code = File.ReadAllText(Path.Combine(Path.GetDirectoryName(here), "..", "src", "ParentPageSingle.cs"));
        return Regex.Match(code, @"URL = ""(https://[^""]+)""").Groups[1].Value;
    }

    /// <summary>
    /// A word's index is the digit it spells.
    /// </summary>
    static readonly string[] Words = { "ZERO", "ONE", "TWO", "THREE", "FOUR", "FIVE", "SIX", "SEVEN", "EIGHT", "NINE" };
    static int[] Digits(string[] step)
    {
        // Takes the last gate line of the step, e.g. "ONE, ZERO, NINE, FOUR" gives 1, 0, 9, 4; a
        // word not in the list gives -1.
        string spelled = step.Last(l => l.Contains("[screen] gate ")).Split("gate ")[1];
        return spelled.Split(", ").Select(w => Array.IndexOf(Words, w)).ToArray();
    }
}

/// <summary>Plays the host a step at a time, so that a step can type what the previous one put on screen.</summary>
class HostSession : IDisposable
{
    /// <summary>
    /// The host starts with no options as soon as the session is built, and stays up for every
    /// step.
    /// </summary>
    readonly Process p = HostRun.Start();

    /// <summary>Runs the commands (';' between) and returns the lines they printed.</summary>
    public string[] Step(string commands)
    {
        // Showing an object that does not exist prints "end-of-step not active", which marks where
        // this step's output ends.
        p.StandardInput.Write(commands.Replace(";", "\n") + "\nshow end-of-step\n");
        p.StandardInput.Flush();
        List<string> lines = new List<string>();
        // Stops at the marker, which is not kept, or when the host's output ends.
        for (string l; (l = p.StandardOutput.ReadLine()) != null && !l.EndsWith("end-of-step not active");) lines.Add(l);
        return lines.ToArray();
    }
    /// <summary>
    /// quit lets the host exit by itself before the process is waited on and released.
    /// </summary>
    public void Dispose() { p.StandardInput.WriteLine("quit"); p.WaitForExit(); p.Dispose(); }
}
