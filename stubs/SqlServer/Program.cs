// SQL Server stand-in (a host that is not here): listens on 127.0.0.1, speaks SQL Server's TDS
// protocol to System.Data.SqlClient and keeps each database in SQLite, running the project's T-SQL
// scripts (database/<Catalog>.sql) at start. What it covers is listed at the top of TSql.cs.
// Usage: SqlServerStandIn --port N --user U --password P --scripts DIR --data DIR
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var opt = new Dictionary<string, string>();
            for (int i = 0; i + 1 < args.Length; i += 2) opt[args[i].TrimStart('-')] = args[i + 1];
            int port = int.Parse(opt["port"]);
            string data = opt.ContainsKey("data") ? opt["data"] : Path.Combine(Path.GetTempPath(), "sqlserver-standin-" + port);
            var server = new Server(opt["user"], opt["password"]);
            foreach (string f in Directory.GetFiles(opt["scripts"], "*.sql"))
                server.AddDatabase(Path.GetFileNameWithoutExtension(f), f, data);
            // like SQL Server, there is always a master database
            if (!server.Databases.ContainsKey("master")) server.AddDatabase("master", null, data);
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port);
            while (true)
            {
                TcpClient c = listener.AcceptTcpClient();
                new Thread(() => new TdsSession(server, c).Run()) { IsBackground = true }.Start();
            }
        }
    }

    public class Server
    {
        public readonly string User, Password;
        public readonly Dictionary<string, Database> Databases = new Dictionary<string, Database>(StringComparer.OrdinalIgnoreCase);
        public Server(string user, string password) { User = user; Password = password; }

        public void AddDatabase(string name, string script, string dataDir)
        {
            Directory.CreateDirectory(dataDir);
            string file = Path.Combine(dataDir, name + ".db");
            if (File.Exists(file)) File.Delete(file);
            var db = new Database(name, file);
            if (script != null) db.RunScript(File.ReadAllText(script));
            Databases[name] = db;
        }
    }
}
