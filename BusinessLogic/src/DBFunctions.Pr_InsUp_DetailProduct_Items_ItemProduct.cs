/*
 * Sends an XML text, a RefType and the current user id to
 * Pr_InsUp_DetailProduct_Items_ItemProduct. It returns true when execution finishes without an
 * exception, and false after logging one.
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
        public bool Pr_InsUp_DetailProduct_Items_ItemProduct(string DetailProduct_ProductItems_Xml, string RefType)
        {
            var cn = new SqlConnection(CreateConnectionString());
            var Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = cn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_InsUp_DetailProduct_Items_ItemProduct";
                Cmd.Parameters.AddWithValue("@DetailProductItems", DetailProduct_ProductItems_Xml).SqlDbType = SqlDbType.NVarChar;
                // RefType arrives as a string but is sent as int, so a non-numeric value fails at
                // execution and the method returns false.
                Cmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
                cn.Open();
                Cmd.ExecuteNonQuery();
                // No output parameter is read here, so true reports only that no exception
                // occurred.
                return true;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_DetailProduct_Items_ItemProduct", "", "0", "");
                return false;
            }
            finally
            {
                cn.Close();
            }
        }
    }
}
