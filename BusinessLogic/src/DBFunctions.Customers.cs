/*
 * Reads rows of dbo.customers, appending the caller's Where text after a space, so a null or empty
 * Where returns the whole table.
 */
using System.Data;
using DataAccess;
using System.Data.SqlClient;
using LorveVik;
namespace BusinessLogic
{
    partial class DBFunctions : DataBase
    {
        public DataTable Select_AllCustomers(string Where)
        {
            string Query = "SELECT * FROM dbo.customers";
            if (!string.IsNullOrEmpty(Where))
                Query += " " + Where;
            return Run_Query(Query, false);
        }
    }
}
