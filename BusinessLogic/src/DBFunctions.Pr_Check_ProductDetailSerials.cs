/*
 * Sends a serials text to Pr_Check_ProductDetailSerials and joins the Value1 column of the
 * returned rows into one string in which every value ends with a dash.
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
        public string Pr_Check_ProductDetailSerials(string Serials)
        {
            var cn = new SqlConnection(CreateConnectionString());
            var Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = cn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Check_ProductDetailSerials";
                Cmd.Parameters.AddWithValue("@Serials", Serials).SqlDbType = SqlDbType.NVarChar;
                var Tbl = new DataTable();
                var Adp = new SqlDataAdapter();
                Adp.SelectCommand = Cmd;
                // Fill opens and closes the connection on its own.
                Adp.Fill(Tbl);
                // Tbl is never null here, so the row count alone decides. For example, rows "A"
                // and "B" give "A-B-", with a trailing dash.
                if (Tbl != null && Tbl.Rows.Count > 0)
                {
                    var ReVal = "";
                    foreach (DataRow o in Tbl.Rows)
                        ReVal += o["Value1"].ToString() + "-";
                    return ReVal;
                }
                // No rows yields "", while an error yields "-1", so callers can tell the two cases
                // apart.
                return "";
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Check_ProductDetailSerials", "", "0", "");
                return "-1";
            }
            finally
            {
                cn.Close();
            }
        }
    }
}
