/*
 * Sends an XML text and the current user id to Pr_InsUp_Add_DetailProduct_ItemProduct and returns
 * its @ResId output as text. Exceptions are logged and give "0".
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
        public string Pr_InsUp_Add_DetailProduct_ItemProduct(string DetailProduct_Xml)
        {
            var cn = new SqlConnection(CreateConnectionString());
            var Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = cn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_InsUp_Add_DetailProduct_ItemProduct";
                // The XML is sent as plain nvarchar text, not as an xml-typed parameter.
                Cmd.Parameters.AddWithValue("@DetailProductItem", DetailProduct_Xml).SqlDbType = SqlDbType.NVarChar;
                // The user id is not an argument; whatever Parameters.UserId holds at call time is
                // sent.
                Cmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
                cn.Open();
                Cmd.ExecuteNonQuery();
                return Cmd.Parameters["@ResId"].Value.ToString();

            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_Add_DetailProduct_ItemProduct", "", "0", "");
                // A failure and a zero @ResId both return "0", so callers cannot tell them apart.
                return "0";
            }
            finally
            {
                cn.Close();
            }
        }
    }
}
