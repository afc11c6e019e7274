/*
 * Sends a product id text to Pr_Select_CheckProductId_DetailProductItems and returns the text of
 * its @Res output. It logs any error and then returns "0".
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
        public string Pr_Select_CheckProductId_DetailProductItems(string ProductId)
        {
            var cn = new SqlConnection(CreateConnectionString());
            var Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = cn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_CheckProductId_DetailProductItems";
                // ProductId goes as nvarchar here rather than bigint, so no numeric conversion can
                // fail on the client side.
                Cmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.NVarChar;
                // A variable-length output needs a size, and -1 makes it nvarchar(max), so text of
                // any length comes back untruncated.
                SqlParameter RetId = new SqlParameter("@Res", SqlDbType.NVarChar, -1)
                {
                    Direction = ParameterDirection.Output
                };
                Cmd.Parameters.Add(RetId);
                cn.Open();
                Cmd.ExecuteNonQuery();
                return RetId.Value.ToString();
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_CheckProductId_DetailProductItems", "", "0", "");
                return "0";
            }
            finally
            {
                cn.Close();
            }
        }
    }
}
