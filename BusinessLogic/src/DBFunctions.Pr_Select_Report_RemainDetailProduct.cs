/*
 * Runs Pr_Select_Report_RemainDetailProduct with a product group name, a product name and a
 * product id, all sent as nvarchar text. It returns the rows as a DataTable, or null after logging
 * any exception.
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
        public DataTable Pr_Select_Report_RemainDetailProduct(string ProductGroupName, string ProductName, string ProductId)
        {
            var cn = new SqlConnection(CreateConnectionString());
            var Cmd = new SqlCommand();
            try
            {

                Cmd.Connection = cn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_Report_RemainDetailProduct";
                Cmd.Parameters.AddWithValue("@ProductGroupName", ProductGroupName).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@ProductName", ProductName).SqlDbType = SqlDbType.NVarChar;
                // ProductId is nvarchar here, not bigint as in most sibling methods, so no numeric
                // conversion can fail on the client.
                Cmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.NVarChar;
                var Tbl = new DataTable();
                var Adp = new SqlDataAdapter();
                Adp.SelectCommand = Cmd;
                // Fill opens and closes the connection on its own.
                Adp.Fill(Tbl);
                return Tbl;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_Report_RemainDetailProduct", "", "0", "");
                return null;
            }
            finally
            {
                cn.Close();
            }
        }
    }
}
