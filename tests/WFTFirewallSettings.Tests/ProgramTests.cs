/*
 * Runs the firewall program's Main in-process against a tab-separated state file named by an
 * environment variable, then reads that file back to see what Main changed. Each test gets its own
 * file. The file is seeded with the firewall on, the UPnP service off and three public networks
 * with random GUIDs, and it is deleted in Dispose. Main returns 1 when it did its work and 0 when
 * the category or program is unknown.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

// Runs "WFT FirewallSettings" through its own Main against the network/firewall stand-in's state file.
public class ProgramTests : IDisposable
{
    /// <summary>
    /// The GUID in the name keeps each test instance's file separate.
    /// </summary>
    readonly string state = Path.Combine(Path.GetTempPath(), "fw-test-" + Guid.NewGuid().ToString("N") + ".txt");
    static readonly Assembly exe = Assembly.Load("WFT FirewallSettings");
    static readonly string exeDir = Path.GetDirectoryName(exe.Location);

    public ProgramTests()
    {
        Environment.SetEnvironmentVariable("NETWORK_STANDIN_STATE", state);
        File.WriteAllLines(state, new[] {
            "firewall\t1", "service\tUPnP\t0\t0",
            "network\tNetA\tNLM_NETWORK_CATEGORY_PUBLIC\t1\t" + Guid.NewGuid(),
            "network\tNetB\tNLM_NETWORK_CATEGORY_PUBLIC\t1\t" + Guid.NewGuid(),
            "network\tNetC\tNLM_NETWORK_CATEGORY_PUBLIC\t1\t" + Guid.NewGuid() });
    }

    public void Dispose() => File.Delete(state);

    /// <summary>
    /// The args array is wrapped in an object array so that reflection passes it as Main's one
    /// string[] parameter instead of spreading its elements.
    /// </summary>
    static int Main(params string[] args) =>
        (int)exe.GetType("WFT_FirewallSettings.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { args });

    /// <summary>
    /// Splits each line on tabs and returns the first one whose kind and name fields match. It
    /// yields null when none match, so indexing the result in a test then throws.
    /// </summary>
    string[] Line(string kind, string name) => File.ReadAllLines(state).Select(l => l.Split('\t')).FirstOrDefault(l => l[0] == kind && l[1] == name);

    [Fact]
    public void CategoryIsSetOnTheNamedNetworks()
    {
        Assert.Equal(1, Main("NLM_NETWORK_CATEGORY_PRIVATE", "NetA", "NetB"));
        Assert.Equal("NLM_NETWORK_CATEGORY_PRIVATE", Line("network", "NetA")[2]);
        Assert.Equal("NLM_NETWORK_CATEGORY_PRIVATE", Line("network", "NetB")[2]);
        // Only the networks named on the command line change, so NetC stays public.
        Assert.Equal("NLM_NETWORK_CATEGORY_PUBLIC", Line("network", "NetC")[2]);
    }

    [Fact]
    public void UnknownCategoryChangesNothingAndGivesZero()
    {
        Assert.Equal(0, Main("NLM_NETWORK_CATEGORY_NONE", "NetA"));
        Assert.Equal("NLM_NETWORK_CATEGORY_PUBLIC", Line("network", "NetA")[2]);
    }

    [Fact]
    public void ProgramBesideTheExeIsAllowedThroughTheFirewall()
    {
        // With no arguments, Main finds this file beside the program's assembly. An empty file is
        // enough for it to be found.
        var detector = Path.Combine(exeDir, "EOSUPNPSV.exe");
        File.WriteAllText(detector, "");
        try
        {
            Assert.Equal(1, Main());
            var entry = Assert.Single(Apps());
            // The stored path may use backslashes. They are turned into slashes and the path made
            // full before it is compared with the file created here.
            Assert.Equal(detector, Path.GetFullPath(entry[2].Replace('\\', '/')));
            Assert.Equal(new[] { "1", "IPAny", "Subnet", "LocalSubNet" }, entry.Skip(3));
            // Allowing the program also sets the UPnP service's first flag to 1.
            Assert.Equal("1", Line("service", "UPnP")[2]);

            // An entry of that name for another file is stale: the next run drops it and adds the right one.
            File.WriteAllText(state, File.ReadAllText(state).Replace(entry[2], "/old/EOSUPNPSV.exe"));
            Assert.Equal(1, Main());
            Assert.Equal(entry, Assert.Single(Apps()));
        }
        finally { File.Delete(detector); }
    }

    [Fact]
    public void MissingProgramGivesZeroAndNoEntry()
    {
        // A named program that does not exist returns 0 and writes no app line.
        Assert.Equal(0, Main("NoSuchProgram.exe"));
        Assert.Empty(Apps());
    }

    /// <summary>
    /// Collects every "app" line split on tabs. Field 2 is the program path and the fields from 3
    /// on are the flags checked above.
    /// </summary>
    System.Collections.Generic.List<string[]> Apps() => File.ReadAllLines(state).Select(l => l.Split('\t')).Where(l => l[0] == "app").ToList();
}
