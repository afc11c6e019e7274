/*
 * Runs Pr_Select_DetailProduct_ForProductId with an ids text and one product id, and returns the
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
        public DataTable Pr_Select_DetailProduct_ForProductId(string Ids, string ProductId)
        {
            var cn = new SqlConnection(CreateConnectionString());
            var Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = cn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_DetailProduct_ForProductId";
                // Ids travels as a single nvarchar value, while ProductId must convert to bigint
                // or the call fails and returns null.
                Cmd.Parameters.AddWithValue("@Ids", Ids).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
                var Tbl = new DataTable();
                var Adp = new SqlDataAdapter();
                Adp.SelectCommand = Cmd;
                // Fill handles opening and closing the connection, and no rows gives an empty
                // table rather than null.
                Adp.Fill(Tbl);
                return Tbl;

            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_DetailProduct_ForProductId", "", "0", "");
                return null;
            }
            finally
            {
                cn.Close();
            }
        }
    }
}
