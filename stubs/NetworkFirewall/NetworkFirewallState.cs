// Stand-in for what Windows' firewall service and Network List Manager keep behind their COM
// interfaces (no host here). The state lives in one text file, read when a manager is created and
// written after each change:
//   NETWORK_STANDIN_STATE (environment variable) names the file; default
//   ~/.config/networkfirewall-standin.txt. Lines, tab-separated:
//   firewall  <enabled 0|1>
//   service   <ServiceType name>  <enabled 0|1>  <customized 0|1>
//   app       <name>  <image path>  <enabled 0|1>  <IPVersion>  <Scope>  <remote addresses>
//   network   <name>  <NLM_NETWORK_CATEGORY name>  <connected 0|1>  <adapter id (GUID)>
// A missing file means: firewall on, the UPnP service off, no programs, no networks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace NetworkFirewallStandIn
{
    static class NetworkFirewallState
    {
        public static string FilePath => Environment.GetEnvironmentVariable("NETWORK_STANDIN_STATE")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "networkfirewall-standin.txt");

        public static List<string[]> Load()
        {
            if (!File.Exists(FilePath))
                return new List<string[]> { new[] { "firewall", "1" }, new[] { "service", "UPnP", "0", "0" } };
            return File.ReadAllLines(FilePath).Where(l => l.Trim().Length > 0).Select(l => l.Split('\t')).ToList();
        }

        public static void Save(IEnumerable<string[]> lines)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            File.WriteAllLines(FilePath, lines.Select(l => string.Join("\t", l)));
        }

        /// <summary>Changes one field of the lines that the test picks, and writes the file.</summary>
        public static void Update(Func<string[], bool> which, int field, string value)
        {
            var lines = Load();
            foreach (var line in lines.Where(which))
                line[field] = value;
            Save(lines);
        }

        public static string Flag(bool b) => b ? "1" : "0";
    }
}
