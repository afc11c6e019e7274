// Plays the point-of-sale program's part for its data layer (002 BusinessLogic, 003 DataAccess):
// points DataAccess.Parameters at a SQL Server (the stand-in started by ./start.sh), checks the
// connection, reads the server's version, then stores the items given on the command line with
// Run_NoOut_Query and prints what Run_Query reads back.
// Usage: PosDataLayerExample.exe <sql port> <catalog> <name=price> [<name=price> ...]
using System;
using System.Data;
using BusinessLogic;
using DataAccess;

namespace PosDataLayerExample
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Parameters.ServerIp = "127.0.0.1";
            Parameters.SqlInstanceName = "SQLEXPRESS," + args[0];
            Parameters.DataBaseName = args[1];
            Parameters.DataBaseUserName = "sa";
            Parameters.DataBasePassword = "StandIn#1";

            var db = new DBFunctions();
            Console.WriteLine("Connection: " + (db.Check_Connect_DB() ? "open" : "failed"));
            Console.WriteLine("SQL Server version: " + db.Get_Sql_Version());

            db.Run_NoOut_Query("DROP TABLE IF EXISTS ExampleItems");
            db.Run_NoOut_Query("CREATE TABLE ExampleItems (Id BIGINT IDENTITY(1,1) PRIMARY KEY, Name NVARCHAR(100) NOT NULL, Price BIGINT NOT NULL)");
            for (int i = 2; i < args.Length; i++)
            {
                string[] item = args[i].Split('=');
                db.Run_NoOut_Query("INSERT INTO ExampleItems (Name, Price) VALUES (N'" + item[0].Replace("'", "''") + "', " + long.Parse(item[1]) + ")");
            }
            DataTable dt = db.Run_Query("SELECT COUNT(*) AS Items, SUM(Price) AS Total, MAX(Price) AS Highest FROM ExampleItems");
            if (dt == null) return 1;
            foreach (DataRow r in dt.Rows)
                Console.WriteLine($"Items: {r["Items"]}, total: {r["Total"]}, highest: {r["Highest"]}");
            foreach (DataRow r in db.Run_Query("SELECT Name, Price FROM ExampleItems ORDER BY Price DESC").Rows)
                Console.WriteLine($"  {r["Name"]}: {r["Price"]}");
            return 0;
        }
    }
}
