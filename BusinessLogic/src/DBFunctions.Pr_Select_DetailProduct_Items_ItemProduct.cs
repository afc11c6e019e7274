/*
 * Runs Pr_Select_DetailProduct_Items_ItemProduct with a product ids text, a RefType, a FactorId
 * and an UpdateFactor bit, and returns the rows as a DataTable. It logs any exception and then
 * returns null.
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
        public DataTable Pr_Select_DetailProduct_Items_ItemProduct(string ProductIds, string RefType, string FactorId,
            bool UpdateFactor)
        {
            var cn = new SqlConnection(CreateConnectionString());
            var Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = cn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_DetailProduct_Items_ItemProduct";
                // The C# argument ProductIds goes to the parameter named @ProductId, as nvarchar
                // text.
                Cmd.Parameters.AddWithValue("@ProductId", ProductIds).SqlDbType = SqlDbType.NVarChar;
                // RefType is sent as int and FactorId as bigint, so either string failing its
                // conversion makes the method return null.
                Cmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@UpdateFactor", UpdateFactor).SqlDbType = SqlDbType.Bit;
                var Tbl = new DataTable();
                var Adp = new SqlDataAdapter();
                Adp.SelectCommand = Cmd;
                // Fill opens and closes the connection, so cn.Open is never called here.
                Adp.Fill(Tbl);
                return Tbl;

            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_DetailProduct_Items_ItemProduct", "", "0", "");
                return null;
            }
            finally
            {
                cn.Close();
            }
        }
    }
}
