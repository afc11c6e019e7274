/*
 * Helpers that add Windows Firewall allow rules for SQL Server processes, for programs and for TCP
 * ports. Add_SqlServer2005 and Add_SqlBrowser find running processes by name, resolve each
 * executable through ProcessExecutablePath, and pass every path to Add_ProgramToFirewall under a
 * numbered rule name. Both add methods first look up an existing rule through
 * WindowsFirewallHelper. They only build a netsh command, run through Funcs.ExecuteCommand, when
 * no rule exists and IsSafeCommandValue accepts the values. Failures are logged and come back as
 * text instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorveVik;
using System.Diagnostics;
using System.Management;
using WindowsFirewallHelper;
using System.Windows.Forms;
using System.IO;

namespace PublicFunctions
{
    public class FirewallFuncs
    {
        public static string Add_SqlServer2005()
        {
            // Collects executable paths of running sqlservr processes; stays empty if lookup
            // fails, which leads to "File not found." below.
            List<string> lstPath = new List<string>();
            try
            {
                Process[] svr = Process.GetProcessesByName("sqlservr");
                if (svr != null)
                {
                    foreach (Process p in svr)
                    {
                        string path = ProcessExecutablePath(p,"sqlservr");
                        if (!string.IsNullOrEmpty(path))
                        {
                            FileVersionInfo inf = FileVersionInfo.GetVersionInfo(path);
                            // Keeps only executables whose file major version part equals 2005;
                            // other sqlservr builds are skipped.
                            if (inf.FileMajorPart == 2005)
                            {
                                if (File.Exists(path))
                                    lstPath.Add(path);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Error in Add_SqlServer2005.", ex.StackTrace, "0", "");
            }

            string retval = "";
            if (lstPath.Count > 0)
            {
                string tmpRes = "";
                // Rule names get a 1-based suffix, e.g. two paths give "sqlservr1" and
                // "sqlservr2"; retval keeps the last non-empty result, so earlier messages are
                // overwritten.
                for (int i = 0; i < lstPath.Count; i++)
                {
                    tmpRes = Add_ProgramToFirewall(lstPath[i], "sqlservr" + (i + 1).ToString());
                    if (!string.IsNullOrEmpty(tmpRes))
                        retval = tmpRes;
                }
            }
            else
                retval = "File not found.";

            return retval;
        }
        public static string Add_SqlBrowser()
        {
            // Same flow as Add_SqlServer2005 but with no version filter: every existing sqlbrowser
            // executable path is kept.
            List<string> lstPath = new List<string>();
            try
            {
                Process[] svr = Process.GetProcessesByName("sqlbrowser");
                if (svr != null)
                {
                    foreach (Process p in svr)
                    {
                        string path = ProcessExecutablePath(p,"sqlbrowser");
                        if (!string.IsNullOrEmpty(path))
                        {
                            if (File.Exists(path))
                                lstPath.Add(path);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Error in Add_SqlBrowser.", ex.StackTrace, "0", "");
            }

            string retval = "";
            if (lstPath.Count > 0)
            {
                string tmpRes = "";
                for (int i = 0; i < lstPath.Count; i++)
                {
                    tmpRes = Add_ProgramToFirewall(lstPath[i], "sqlbrowser" + (i + 1).ToString());
                    if (!string.IsNullOrEmpty(tmpRes))
                        retval = tmpRes;
                }
            }
            else
                retval = "File not found.";

            return retval;
        }
        public static string Add_ProgramToFirewall(string ProgramPath, string Name)
        {
            string retVal;
            try
            {
                // SingleOrDefault throws when two rules share the name; the catch then returns the
                // exception message instead of adding a rule.
                var rule = FirewallManager.Instance.Rules.SingleOrDefault(r => r.Name == Name);
                if (rule == null)
                {
                    // Both values are wrapped in double quotes in the command, so characters that
                    // could end the quoting or chain shell commands are refused first.
                    if (!IsSafeCommandValue(Name) || !IsSafeCommandValue(ProgramPath))
                        retVal = "Invalid name or path.";
                    else
                    {
                        string cmmd = "netsh advfirewall firewall add rule name=\"" + Name + "\" dir=in action=allow program=\"" + ProgramPath + "\" enable=yes";
                        retVal = Funcs.ExecuteCommand("cmd", cmmd);
                    }
                }
                else
                    retVal = "";
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Error in Add_ProgramToFirewall.", ex.StackTrace, "0", "");
                retVal = ex.Message;
            }
            return retVal;
        }

        public static string Add_PortToFirewall(string Port, string Name, string Direction)
        {
            string retVal;
            try
            {
                // Only "out" (any case) maps to Outbound for the lookup; any other value is
                // treated as inbound there, but the lowered text itself is what goes into dir=. A
                // null Direction throws here and is reported via the catch.
                Direction = Direction.ToLower();
                FirewallDirection dir = FirewallDirection.Inbound;
                if (Direction == "out") dir = FirewallDirection.Outbound;

                var rule = FirewallManager.Instance.Rules.FirstOrDefault(r => r.Name == Name && r.Direction == dir);
                if (rule == null)
                {
                    // The values are joined only for validation; they go into the command
                    // unquoted, so spaces are refused too. Example: Name "Web", Port "8080",
                    // Direction "in" gives "Web8080in", which passes.
                    string args = Name + Port + Direction;
                    if (!IsSafeCommandValue(args) || args.IndexOf(' ') >= 0)
                        retVal = "Invalid port, name or direction.";
                    else
                    {
                        string cmmd = "netsh advfirewall firewall add rule name=" + Name + " protocol=TCP dir=" + Direction + " localport=" + Port + " action=allow";
                        // Outbound rules filter on remoteport instead of localport, e.g. "...
                        // dir=out remoteport=8080 action=allow".
                        if (dir == FirewallDirection.Outbound)
                            cmmd = "netsh advfirewall firewall add rule name=" + Name + " protocol=TCP dir=" + Direction + " remoteport=" + Port + " action=allow";

                        retVal = Funcs.ExecuteCommand("cmd", cmmd);
                    }
                }
                else
                    retVal = "ok";
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Error in Add_PortToFirewall.", ex.StackTrace, "0", "");
                retVal = ex.Message;
            }
            return retVal;
        }

        private static bool IsSafeCommandValue(string Value)
        {
            // Null or empty values count as acceptable here; other checks decide about them.
            if (string.IsNullOrEmpty(Value)) return true;
            return Value.IndexOfAny(new char[] { '"', '&', '|', '<', '>', '^', '%', '\r', '\n' }) < 0;
        }

        public static string ProcessExecutablePath(Process process,string Name)
        {
            string path;
            try
            {
                //پیدا کردن آدرس اجرائی برنامه بر 
                path = process.MainModule.FileName;
            }
            catch
            {
                // Backslashes and single quotes are escaped so the name stays inside the WQL
                // string literal.
                string safeName = (Name ?? "").Replace("\\", "\\\\").Replace("'", "\\'");
                // LIKE '%name%' matches any process whose name contains Name, so the loop below
                // picks the one whose ProcessID equals this process's Id.
                string query = "SELECT ExecutablePath, ProcessID FROM Win32_Process Where Name Like '%" + safeName + "%'";
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
                foreach (ManagementObject item in searcher.Get())
                {
                    object id = item["ProcessID"];
                    object pathh = item["ExecutablePath"];

                    if (pathh != null && id.ToString() == process.Id.ToString())
                        return pathh.ToString();
                }
                // No matching WMI row yields an empty path, which callers skip.
                path = "";
            }

            return path;
        }
    }
}
