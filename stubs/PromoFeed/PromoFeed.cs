// Stand-in for the promoter's ad server: hands out the sample feed AdList.xml with its image addresses
// made absolute file:// addresses of the blank PNGs beside it on this machine.
using System;
using System.IO;

public static class PromoFeed
{
    /// <summary>Writes this run's feed to a temporary file and returns its file:// address.</summary>
    public static string Url()
    {
        string dir = Path.Combine(AppContext.BaseDirectory, "PromoFeed");
        string feed = File.ReadAllText(Path.Combine(dir, "AdList.xml")).Replace("{images}", new Uri(dir + "/").AbsoluteUri);
        string path = Path.Combine(Path.GetTempPath(), "AdList-" + Environment.ProcessId + ".xml");
        File.WriteAllText(path, feed);
        AppDomain.CurrentDomain.ProcessExit += (s, e) => File.Delete(path);
        return new Uri(path).AbsoluteUri;
    }
}
