/*
 * Runs Pr_Select_DetailProductList with a title text and a ShowStatusActive bit, and returns the
 * result rows as a DataTable. It logs any exception and then returns null.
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
        public DataTable Pr_Select_DetailProductList(string Title, bool ShowStatusActive)
        {
            var cn = new SqlConnection(CreateConnectionString());
            var Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = cn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_DetailProductList";
                Cmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@ShowStatusActive", ShowStatusActive).SqlDbType = SqlDbType.Bit;
                var Tbl = new DataTable();
                var Adp = new SqlDataAdapter();
                Adp.SelectCommand = Cmd;
                // Fill opens and closes the connection itself. An empty result is an empty table
                // rather than null, so null means only a failure.
                Adp.Fill(Tbl);
                return Tbl;

            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_DetailProductList", "", "0", "");
                // Callers must check for null before reading Rows.
                return null;
            }
            finally
            {
                cn.Close();
            }
        }
    }
}
