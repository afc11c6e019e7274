// Plays the point-of-sale program's part for its data layer (BusinessLogic, DataAccess):
// points DataAccess.Parameters at a SQL Server (the stand-in started by ./start.sh), checks the
// connection, reads the server's version, then stores three items of its own with Run_NoOut_Query
// (which takes text only, so no outside value goes into it) and prints what Run_Query reads back.
// Usage: PosDataLayerExample.exe <sql port> <catalog>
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
            db.Run_NoOut_Query("INSERT INTO ExampleItems (Name, Price) VALUES (N'چای', 12000)");
            db.Run_NoOut_Query("INSERT INTO ExampleItems (Name, Price) VALUES (N'قهوه', 45000)");
            db.Run_NoOut_Query("INSERT INTO ExampleItems (Name, Price) VALUES (N'کیک', 30000)");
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
