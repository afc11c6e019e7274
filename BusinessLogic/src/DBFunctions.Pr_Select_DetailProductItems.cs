/*
 * Sends the five property/value pairs of a Dp_DetailProduct_Items object, plus a product id, to
 * Pr_Select_DetailProductItems and returns the result rows as a DataTable. Properties and the
 * product id go as bigint, and values go as nvarchar. Any exception is logged and returns null,
 * including a null items object or a property that fails conversion. Callers must therefore check
 * for null before reading rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using LorveVik;
using DataAccess;
using DataAccess.DataProviders;

namespace BusinessLogic
{
    public partial class DBFunctions
    {
        public DataTable Pr_Select_DetailProductItems(Dp_DetailProduct_Items items,string ProductId)
        {

            var cn = new SqlConnection(CreateConnectionString());
            var Cmd = new SqlCommand();
            try
            {

                Cmd.Connection = cn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_DetailProductItems";
                // Slot n of items fills @Propertyn and @Valuen. The order in which they are added
                // does not matter, because stored procedure parameters are bound by name.
                Cmd.Parameters.AddWithValue("@Property1", items.Property1).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@Value1", items.Value1).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@Property2", items.Property2).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@Value2", items.Value2).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@Property3", items.Property3).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@Value3", items.Value3).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@Property4", items.Property4).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@Value4", items.Value4).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@Property5", items.Property5).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@Value5", items.Value5).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
                var Tbl = new DataTable();
                var Adp = new SqlDataAdapter();
                Adp.SelectCommand = Cmd;
                // Fill opens the closed connection and closes it again, so no explicit Open is
                // needed.
                Adp.Fill(Tbl);
                return Tbl;

            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_DetailProductItems", "", "0", "");
                return null;
            }
            finally
            {
                cn.Close();
            }
        }
    }
}
