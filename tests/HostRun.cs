// Plays the host as a user would: starts it as its own process (the game keeps static state), types the
// commands and returns what it printed.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class HostRun
{
    public readonly string[] Lines;
    public HostRun(string commands, string options = "")
    {
        string dll = Path.Combine(AppContext.BaseDirectory, "Host.dll");
        ProcessStartInfo psi = new ProcessStartInfo("dotnet", "\"" + dll + "\" " + options)
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false
        };
        using Process p = Process.Start(psi);
        p.StandardInput.Write(commands.Replace(";", "\n") + "\nquit\n");
        p.StandardInput.Close();
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        Lines = output.Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.TrimEnd('\r')).ToArray();
    }

    /// <summary>The game time of the first line matching the pattern; fails when none does.</summary>
    public float Time(string pattern)
    {
        string line = Lines.FirstOrDefault(l => Regex.IsMatch(l, pattern));
        Assert.True(line != null, "no line matches " + pattern + "\n" + string.Join("\n", Lines.TakeLast(40)));
        return float.Parse(line.Split(' ')[0], System.Globalization.CultureInfo.InvariantCulture);
    }
    public bool Has(string pattern) { return Lines.Any(l => Regex.IsMatch(l, pattern)); }
    public int Count(string pattern) { return Lines.Count(l => Regex.IsMatch(l, pattern)); }
}
