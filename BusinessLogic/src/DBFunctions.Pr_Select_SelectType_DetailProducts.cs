/*
 * Runs Pr_Select_SelectType_DetailProducts for one DetailProductId sent as bigint and returns the
 * rows as a DataTable. It logs any exception and then returns null.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using LorveVik;
using DataAccess;

namespace BusinessLogic
{
    public partial class DBFunctions
    {
        public DataTable Pr_Select_SelectType_DetailProducts(string DetailProductId)
        {
            var cn = new SqlConnection(CreateConnectionString());
            var Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = cn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_SelectType_DetailProducts";
                // A non-numeric id fails its conversion at execution, and the method then returns
                // null.
                Cmd.Parameters.AddWithValue("@DetailProductId", DetailProductId).SqlDbType = SqlDbType.BigInt;
                var Tbl = new DataTable();
                var Adp = new SqlDataAdapter();
                Adp.SelectCommand = Cmd;
                // Fill opens and closes the connection. No rows gives an empty table, so callers
                // must tell null apart from an empty table.
                Adp.Fill(Tbl);
                return Tbl;

            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_SelectType_DetailProducts", "", "0", "");
                return null;
            }
            finally
            {
                cn.Close();
            }
        }
    }
}
