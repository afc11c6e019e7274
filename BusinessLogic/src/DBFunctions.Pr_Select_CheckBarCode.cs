/*
 * Runs the Pr_Select_CheckBarCode stored procedure for a barcode, product id and detail barcode
 * id, and returns its @RetId output as a string; any exception is logged and returned as "0".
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
        public string Pr_Select_CheckBarCode(string Barcode, string ProductId, string DetailBacodeId)
        {
            var cn = new SqlConnection(CreateConnectionString());
            var Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = cn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_CheckBarCode";
                Cmd.Parameters.AddWithValue("@BarCode", Barcode).SqlDbType = SqlDbType.NVarChar;
                // The string ids are sent as BigInt, so a non-numeric value fails when the command
                // executes and ends in the catch.
                Cmd.Parameters.AddWithValue("@DetailBarcodeId", DetailBacodeId).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@RetId", 0).Direction = ParameterDirection.Output;
                cn.Open();
                Cmd.ExecuteNonQuery();
                // If the procedure leaves @RetId as NULL, the DBNull value turns into an empty
                // string.
                return Cmd.Parameters["@RetId"].Value.ToString();
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_CheckBarCode", "", "0", "");
                return "0";
            }
            finally
            {
                // This closes the connection both after the return in try and after a logged
                // failure.
                cn.Close();
            }
        }
    }
}
