// Plays the host as a user would: starts it as its own process (the game keeps static state), types the
// commands and returns what it printed.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class HostRun
{
    public readonly string[] Lines;
    public HostRun(string commands, string options = "")
    {
        using Process p = Start(options);
        p.StandardInput.Write(commands.Replace(";", "\n") + "\nquit\n");
        p.StandardInput.Close();
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        Lines = output.Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.TrimEnd('\r')).ToArray();
    }

    /// <summary>Starts the host with the given options, its input and output redirected.</summary>
    public static Process Start(string options = "")
    {
        string dll = Path.Combine(AppContext.BaseDirectory, "Host.dll");
        return Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" " + options)
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false
        });
    }

    /// <summary>The game time of the first line matching the pattern; fails when none does.</summary>
    public float Time(string pattern)
    {
        string line = Lines.FirstOrDefault(l => Regex.IsMatch(l, pattern));
        Assert.True(line != null, "no line matches " + pattern + "\n" + string.Join("\n", Lines.TakeLast(40)));
        return Secs(line);
    }
    /// <summary>Rounds the session won (the praise voice), and steps before a round's last (the step sound).</summary>
    public int Wins { get { return Count(@"\[sound\] voc/(great|awesome|cool)$"); } }
    public int Steps { get { return Count(@"\[sound\] eff/slot_[def]$"); } }

    /// <summary>The commands for i = from .. from + n - 1, each followed by ';'.</summary>
    public static string Each(int from, int n, Func<int, string> commands)
    {
        return string.Concat(Enumerable.Range(from, n).Select(i => commands(i) + ";"));
    }
    /// <summary>The game time of an output line (-1 for a line without one), and the x, y that show prints.</summary>
    public static float Secs(string line) { return float.TryParse(line.Split(' ')[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float t) ? t : -1; }
    public static float X(string line) { return Num(line, 1); }
    public static float Y(string line) { return Num(line, 2); }
    static float Num(string line, int i) { return float.Parse(Regex.Match(line, @"\((-?[\d.]+),(-?[\d.]+)\)").Groups[i].Value, CultureInfo.InvariantCulture); }

    public bool Has(string pattern) { return Lines.Any(l => Regex.IsMatch(l, pattern)); }
    public int Count(string pattern) { return Lines.Count(l => Regex.IsMatch(l, pattern)); }
}
