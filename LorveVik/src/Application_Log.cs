using Microsoft.Win32;
using System;
using System.IO;
using System.Text;

namespace LorveVik
{
    /// <summary>
    /// Static helpers that write and trim a text error log in a Log folder under the application
    /// base directory; every public entry point swallows its own exceptions.
    /// </summary>
    public class Application_Log
    {
        private static string LogFilePath = AppDomain.CurrentDomain.BaseDirectory + "\\Log";
        private static string LogFileName = "Log.txt";

        public static void Write_To_LogFile(string System_Error_Message, string Our_Error_Message, string Reference_Error = "", string UserId="0", string PartName = "")
		{
			string Message = "";

			DateTime OpTime = DateTime.Now;
			// Header line, e.g. "2024/03/05 :: 14:07 :: User : 0 :: Part : " when the defaults are
			// used.
			Message = OpTime.ToString("yyyy/MM/dd") + " :: " + OpTime.ToString("HH:mm") + " :: User : " + UserId + " :: Part : " + PartName;
			Message += "\r\n" + "-------------------------------------";
			Message += "\r\n" + System_Error_Message;
			Message += "\r\n" + "-------------------------------------";
			Message += "\r\n" + Our_Error_Message;
			Message += "\r\n" + "-------------------------------------";
			Message += "\r\n" + Reference_Error;
			Message += "\r\n" + "=============================================================================" + "\r\n";
			try
			{
                // A new file gets UTF-8 with a byte order mark; later entries are appended through
                // AppendText, which also writes UTF-8.
                if (!File.Exists(Path.Combine(LogFilePath, LogFileName)))
				{
					if (!Directory.Exists(LogFilePath)) Directory.CreateDirectory(LogFilePath);
					File.WriteAllText(Path.Combine(LogFilePath, LogFileName), Message, System.Text.Encoding.UTF8);
					return;
				}
				StreamWriter swt = File.AppendText(Path.Combine(LogFilePath, LogFileName));
				try
				{
					// Write failures are ignored, but the finally block still closes the writer so
					// the file handle is released.
					try
					{
						swt.Write(Message);
						swt.Flush();
					}
					catch { }
				}
				finally
				{
					swt.Close();
				}
			}
			catch { }
		}
		public static void Delete_LogFile()
		{
			try
			{
				string Path2 = Path.Combine(LogFilePath, LogFileName);
				FileInfo DTW = new FileInfo(Path2);
				// The threshold is 52,428,800 bytes (50 MB); a missing file makes FileInfo.Length
				// throw, which the catch absorbs.
				if ((DTW.Length > (1024 * 1024 * 50)))
				{
					DTW.Delete();
				}
			}
			catch { }
			// Runs even if the size check failed, deleting every file in the folder except the log
			// itself; subfolders are left alone.
			try
			{
				string[] Files = Directory.GetFiles(LogFilePath);
				foreach (string F in Files)
				{
					FileInfo DTW = new FileInfo(F);
					// Each deletion has its own catch so one locked file does not stop the rest.
					if (DTW.Name != LogFileName)
					{
						try
						{
							DTW.Delete();
						}
						catch { }
					}
				}
			}
			catch { }
		}
		private static string OS_Name()
		{
			try
			{
				RegistryKey rk = null;
				rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion", false);
				// If the key is missing, rk is null and the catch returns "Unknown(Exception)".
				return rk.GetValue("ProductName", "Unknown").ToString() + "(" + (Environment.Is64BitOperatingSystem ? "x64" : "x86") + ")";
			}
			catch
			{
				return "Unknown(Exception)";
			}
		}
		private static void Send_Error_ToServer(string Message, string LogPath, string Reference, string UserId)
		{
			string About = "";
			string OSHost = "";
			string StackTrace = "";
			string AssemblyPath = AppDomain.CurrentDomain.BaseDirectory;
			try
			{
				if (File.Exists(Path.Combine(AssemblyPath, "About.txt")))
					About = File.ReadAllText(Path.Combine(AssemblyPath, "About.txt")).Replace(Environment.NewLine, "-");
			}
			catch { }
			try
			{
				OSHost = OS_Name();
				OSHost = OSHost + "-" + Environment.MachineName;
				OSHost = OSHost + "-" + Environment.UserName;
				OSHost = OSHost + "-" + Environment.UserDomainName;
				StackTrace = Environment.StackTrace;
			}
			catch { }

			try
			{
                var WebService2 = new BradetoServer.WebService2();
				WebService2.Ins_SoftwareErrorLogs(About, OSHost, StackTrace, Message, LogPath, Reference, UserId);
			}
			catch { }
		}

    }
}
