using System;
using System.Diagnostics;
using System.Text;

namespace PublicFunctions
{
    /// <summary>
    /// Shared text helpers: the 10-digit password hash, Persian/Arabic digits to Latin, the key
    /// that protects stored SMS passwords, and a shell command runner.
    /// </summary>
    public static class Funcs
    {
        // The same 10-digit hash as EllaRo.Funcs.Hash_TextString.
        public static string Hash_TextString(string strText)
        {
            string hash = strText.GetHashCode().ToString().Replace("-", "");
            if (hash.Length > 10)
                hash = hash.Substring(0, 10);
            return hash.PadLeft(10, '0');
        }

        public static string MakeEnglishNumbers(string Text)
        {
            if (string.IsNullOrEmpty(Text)) return Text;
            StringBuilder sb = new StringBuilder(Text.Length);
            foreach (char c in Text)
            {
                if (c >= '۰' && c <= '۹') sb.Append((char)('0' + (c - '۰')));
                else if (c >= '٠' && c <= '٩') sb.Append((char)('0' + (c - '٠')));
                else sb.Append(c);
            }
            return sb.ToString();
        }

        // CryptoHelper.Hash and DeHash must be given the same key for one customer.
        public static string Create_PrivateKey(string NationalCode, string PackNumber)
        {
            return NationalCode + "-" + PackNumber;
        }

        // Runs Command through the given shell (cmd, with /c); returns "" on success, else the error text.
        public static string ExecuteCommand(string Shell, string Command)
        {
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo(Shell, "/c " + Command);
                psi.UseShellExecute = false;
                psi.RedirectStandardError = true;
                psi.RedirectStandardOutput = true;
                psi.CreateNoWindow = true;
                using (Process p = Process.Start(psi))
                {
                    p.StandardOutput.ReadToEnd();
                    string err = p.StandardError.ReadToEnd();
                    p.WaitForExit();
                    return p.ExitCode == 0 ? "" : (err == "" ? "Exit code " + p.ExitCode : err);
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
