using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Xunit;

namespace Backend.Tests
{
    // Starts the back end once (./start.sh on free ports, its own run folder) for every test of the
    // "back end" collection, and points this process's configuration at it, so that the service
    // classes called in-process and the pages called over HTTP share its databases and stand-ins.
    public class BackEnd : IDisposable
    {
        public static readonly string Root = FindRoot();
        public readonly int Port, SqlPort;
        public readonly string RunDir;
        readonly Process start;

        public BackEnd()
        {
            Port = FreePort();
            SqlPort = FreePort();
            RunDir = Path.Combine(Path.GetTempPath(), "backend-tests-" + Port);
            start = Process.Start(new ProcessStartInfo("bash", $"start.sh --port {Port} --sql-port {SqlPort} --run {RunDir}")
            { WorkingDirectory = Root, UseShellExecute = false, RedirectStandardOutput = true });
            string line;
            do line = start.StandardOutput.ReadLine();
            while (line != null && !line.StartsWith("Back end on"));
            if (line == null) throw new Exception("the back end did not start; see " + RunDir);
            // this process reads the same settings as the site
            File.Copy(Path.Combine(RunDir, "site", "Web.config"), AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, true);
            // Mono's RefreshSection does nothing: drop its cached configuration so that the file is read
            // again, and keep that configuration after System.Web.Services, once loaded, installs its own
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance;
            var field = typeof(ConfigurationManager).GetField("configSystem", flags);
            object system = field.GetValue(null);
            system.GetType().GetField("cfg", flags)?.SetValue(system, null);
            new AllaVex.SymeRen.SMSPanel();
            field.SetValue(null, system);
            if (ConfigurationManager.ConnectionStrings["BradetoCon"] == null) throw new Exception("the back end's configuration was not read");
            // Mono's settings provider does not read this file: give the shared SMS proxy the site's address
            AllaVex.Classes.SMSArianCommand.SMSInstance.RalvirioService.Url = $"http://127.0.0.1:{Port}/stubs/SMSPanel.asmx";
        }

        public void Dispose()
        {
            Process.Start("bash", $"{Root}/start.sh stop {RunDir}").WaitForExit();
            start.WaitForExit(10000);
        }

        static string FindRoot()
        {
            string d = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(d, "start.sh"))) d = Path.GetDirectoryName(d.TrimEnd('/'));
            return d;
        }

        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int p = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return p;
        }

        public string StubFile(string name) => Path.Combine(RunDir, "site", "App_Data", "stubs", name);

        // The SMS panel stand-in's accounts: "user pass credit [parent]" each.
        public void SmsAccounts(params string[] accounts) =>
            File.WriteAllLines(StubFile("smspanel/accounts.txt"), Array.ConvertAll(accounts, a => string.Join("\t", (a + " ").Split(' '))));

        public string[] SmsOutbox() => File.ReadAllLines(StubFile("smspanel/outbox.txt"));

        // A test's own mark that the billing stand-in took a payment: "key<TAB>value" lines.
        public void MarkPaid(string file, string line)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(StubFile(file)));
            File.AppendAllText(StubFile(file), line + "\n");
        }

        // Runs T-SQL on one of the stand-in's databases and returns its first result set; values come
        // as name/value pairs ("@pack", 2101, ...).
        public DataTable Sql(string catalog, string text, params object[] values)
        {
            using (var c = new SqlConnection($"Data Source=127.0.0.1,{SqlPort};Initial Catalog={catalog};User ID=sa;Password=StandIn#1;"))
            {
                var dt = new DataTable();
                var cmd = new SqlCommand(text, c);
                for (int i = 0; i < values.Length; i += 2) cmd.Parameters.AddWithValue((string)values[i], values[i + 1]);
                new SqlDataAdapter(cmd).Fill(dt);
                return dt;
            }
        }

        // GET (or POST form fields) to the site; returns the status, Location header and body.
        public (int Status, string Location, string Body) Http(string path, string form = null)
        {
            var req = (HttpWebRequest)WebRequest.Create($"http://127.0.0.1:{Port}/{path}");
            req.AllowAutoRedirect = false;
            if (form != null)
            {
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                byte[] b = Encoding.UTF8.GetBytes(form);
                using (var s = req.GetRequestStream()) s.Write(b, 0, b.Length);
            }
            HttpWebResponse res;
            try { res = (HttpWebResponse)req.GetResponse(); }
            catch (WebException ex) when (ex.Response != null) { res = (HttpWebResponse)ex.Response; }
            using (res)
            using (var r = new StreamReader(res.GetResponseStream(), Encoding.UTF8))
                return ((int)res.StatusCode, res.Headers["Location"], r.ReadToEnd());
        }
    }

    [CollectionDefinition("back end")]
    public class BackEndCollection : ICollectionFixture<BackEnd> { }
}
