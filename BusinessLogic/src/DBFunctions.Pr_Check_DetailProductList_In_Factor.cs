/*
 * Asks Pr_Check_DetailProductList_In_Factor about one product id sent as bigint, and returns its
 * @Res output as text. It logs any exception and then returns "0".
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
        public string Pr_Check_DetailProductList_In_Factor(string ProductId)
        {
            var cn = new SqlConnection(CreateConnectionString());
            var Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = cn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Check_DetailProductList_In_Factor";
                Cmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
                // Unlike the sibling methods, the output here is named @Res, and its int type
                // comes from the 0 passed to AddWithValue.
                Cmd.Parameters.AddWithValue("@Res", 0).Direction = ParameterDirection.Output;
                cn.Open();
                Cmd.ExecuteNonQuery();
                return Cmd.Parameters["@Res"].Value.ToString();

            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Check_DetailProductList_In_Factor", "", "0", "");
                // A failure and a result of 0 both come back as "0".
                return "0";
            }
            finally
            {
                cn.Close();
            }
        }
    }
}
