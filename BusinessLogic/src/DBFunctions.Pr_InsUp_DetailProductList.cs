/*
 * Maps each field of a DP_DetailProductList object to a parameter of Pr_InsUp_DetailProductList
 * and returns the procedure's @ResId output as text. The object carries its own UserId and
 * SaveDate, unlike the sibling methods that read Parameters.UserId. Any exception is logged and
 * yields "0", including a null Data or a field that fails its SQL type conversion.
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
        public string Pr_InsUp_DetailProductList(DP_DetailProductList Data)
        {
            var cn = new SqlConnection(CreateConnectionString());
            var Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = cn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_InsUp_DetailProductList";
                Cmd.Parameters.AddWithValue("@Id", Data.Id).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@Title", Data.Title).SqlDbType = SqlDbType.NVarChar;
                // Both XML fields are sent as nvarchar text rather than as xml-typed parameters.
                Cmd.Parameters.AddWithValue("@NewSelectTypeDetailProduct_XMl", Data.NewSelectTypeDetailProduct_XMl).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@EditSelectTypeDetailProduct_XMl", Data.EditSelectTypeDetailProduct_XMl).SqlDbType = SqlDbType.NVarChar;
                // TypeDetailProduct is sent as int, while Id and UserId are sent as bigint.
                Cmd.Parameters.AddWithValue("@TypeDetailProduct", Data.TypeDetailProduct).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@CompelationInformation", Data.CompelationInformation).SqlDbType = SqlDbType.Bit;
                Cmd.Parameters.AddWithValue("@Status", Data.Status).SqlDbType = SqlDbType.Bit;
                Cmd.Parameters.AddWithValue("@Comment", Data.Comment).SqlDbType = SqlDbType.NVarChar;
                // SaveDate and UserId both come from Data, so the caller decides both values.
                Cmd.Parameters.AddWithValue("@SaveDate", Data.SaveDate).SqlDbType = SqlDbType.DateTime;
                Cmd.Parameters.AddWithValue("@UserId", Data.UserId).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
                cn.Open();
                Cmd.ExecuteNonQuery();
                return Cmd.Parameters["@ResId"].Value.ToString();

            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_DetailProductList", "", "0", "");
                // A failure and a zero @ResId both return "0".
                return "0";
            }
            finally
            {
                cn.Close();
            }
        }
    }
}
