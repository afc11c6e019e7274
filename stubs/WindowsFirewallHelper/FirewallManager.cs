// Stand-in for the WindowsFirewallHelper package (Windows Firewall is a host that is not here).
// Only the members FirewallFuncs calls. The rules are kept in a text file, one "Name<TAB>Direction"
// line each: $FIREWALL_RULES_FILE, else firewall-rules.txt in the application base folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace WindowsFirewallHelper
{
    public enum FirewallDirection { Inbound, Outbound }

    public interface IFirewallRule
    {
        string Name { get; }
        FirewallDirection Direction { get; }
    }

    public class FirewallManager
    {
        class Rule : IFirewallRule
        {
            public string Name { get; set; }
            public FirewallDirection Direction { get; set; }
        }

        public static FirewallManager Instance { get; } = new FirewallManager();

        public static string RulesFile =>
            Environment.GetEnvironmentVariable("FIREWALL_RULES_FILE") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "firewall-rules.txt");

        public IEnumerable<IFirewallRule> Rules =>
            (File.Exists(RulesFile) ? File.ReadAllLines(RulesFile) : new string[0])
                .Select(l => l.Split('\t'))
                .Where(p => p.Length == 2)
                .Select(p => (IFirewallRule)new Rule { Name = p[0], Direction = (FirewallDirection)Enum.Parse(typeof(FirewallDirection), p[1]) })
                .ToList();
    }
}
