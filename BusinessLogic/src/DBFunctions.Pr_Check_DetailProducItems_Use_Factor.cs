/*
 * Passes a detail item id, a product id and five property/value pairs to
 * Pr_Check_DetailProducItems_Use_Factor, and returns its int @ResId output as text. Each property
 * is sent as bigint and each value as nvarchar, in fixed slots 1 to 5. Because none of the
 * arguments has a default, callers with fewer pairs must still supply every argument. Errors are
 * logged and yield "0", including a property string that does not convert to bigint.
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
        public string Pr_Check_DetailProducItems_Use_Factor(
            string Id,
            string ProductId,
            string Property1, string Value1,
            string Property2, string Value2,
            string Property3, string Value3,
            string Property4, string Value4,
            string Property5, string Value5)
        {
            var cn = new SqlConnection(CreateConnectionString());
            var Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = cn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Check_DetailProducItems_Use_Factor";
                // The C# argument Id maps to the procedure parameter
                // @DetailProduct_Items_ItemProduct_Id, not to a parameter named @Id.
                Cmd.Parameters.AddWithValue("@DetailProduct_Items_ItemProduct_Id", Id).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@Property1", Property1).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@Value1", Value1).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@Property2", Property2).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@Value2", Value2).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@Property3", Property3).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@Value3", Value3).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@Property4", Property4).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@Value4", Value4).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@Property5", Property5).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@Value5", Value5).SqlDbType = SqlDbType.NVarChar;
                // The 0 only gives the output an int type, because the value of an Output
                // parameter is not sent to the server.
                Cmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
                cn.Open();
                Cmd.ExecuteNonQuery();
                return Cmd.Parameters["@ResId"].Value.ToString();

            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Check_DetailProducItems_Use_Factor", "", "0", "");
                // A failure returns "0", the same text that a procedure result of 0 produces, so
                // callers cannot tell the two apart.
                return "0";
            }
            finally
            {
                cn.Close();
            }
        }
    }
}
