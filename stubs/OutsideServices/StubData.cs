// Shared by the outside-service stand-ins (SMS panel, ZarinPal, SEP): their state lives in text files,
// one record a line with tab-separated fields, under the folder named by the StubsDataDir setting.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;

namespace OutsideServices
{
    public static class StubData
    {
        static readonly object gate = new object();

        public static string Dir => ConfigurationManager.AppSettings["StubsDataDir"] ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "stubs");

        public static List<string[]> Read(string file)
        {
            lock (gate)
            {
                string p = Path.Combine(Dir, file);
                return File.Exists(p) ? File.ReadAllLines(p).Where(l => l != "").Select(l => l.Split('\t')).ToList() : new List<string[]>();
            }
        }

        public static void Write(string file, IEnumerable<string[]> rows)
        {
            lock (gate)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(Dir, file)));
                File.WriteAllLines(Path.Combine(Dir, file), rows.Select(r => string.Join("\t", r)));
            }
        }

        // Appends a record and returns its line number (1-based).
        public static long Append(string file, params string[] fields)
        {
            lock (gate)
            {
                string p = Path.Combine(Dir, file);
                Directory.CreateDirectory(Path.GetDirectoryName(p));
                File.AppendAllText(p, string.Join("\t", fields.Select(f => (f ?? "").Replace('\t', ' ').Replace('\n', ' '))) + "\n");
                return File.ReadAllLines(p).Length;
            }
        }
    }
}
