/*
 * Runs Pr_Del_SelectType_productDetail for one id sent as bigint and returns the @ResId output as
 * text. It logs any exception and then returns "0".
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
        public string Pr_Del_SelectType_productDetail(string Id)
        {
            var cn = new SqlConnection(CreateConnectionString());
            var Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = cn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Del_SelectType_productDetail";
                Cmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
                // The output's int type comes from the 0 given to AddWithValue, and the initial
                // value of an Output parameter is not sent.
                Cmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
                cn.Open();
                Cmd.ExecuteNonQuery();
                // A NULL output becomes "".
                return Cmd.Parameters["@ResId"].Value.ToString();

            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Del_SelectType_productDetail", "", "0", "");
                // Failure and a zero result both come back as "0".
                return "0";
            }
            finally
            {
                cn.Close();
            }
        }
    }
}
