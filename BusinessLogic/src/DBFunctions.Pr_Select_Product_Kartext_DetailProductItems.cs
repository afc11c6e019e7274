/*
 * Runs Pr_Select_Product_Kartext_DetailProductItems for a RefId and a RefType, both sent as
 * bigint, and returns the rows as a DataTable. It logs any exception and then returns null.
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
        public DataTable Pr_Select_Product_Kartext_DetailProductItems(string RefId, string RefType)
        {
            var cn = new SqlConnection(CreateConnectionString());
            var Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = cn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_Product_Kartext_DetailProductItems";
                Cmd.Parameters.AddWithValue("@RefId", RefId).SqlDbType = SqlDbType.BigInt;
                // RefType is sent as bigint here, while Pr_InsUp_DetailProduct_Items_ItemProduct
                // and Pr_Select_DetailProduct_Items_ItemProduct send their RefType as int.
                Cmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.BigInt;
                var Tbl = new DataTable();
                var Adp = new SqlDataAdapter();
                Adp.SelectCommand = Cmd;
                // Fill opens and closes the connection itself. An empty result is an empty table,
                // so null signals only a failure.
                Adp.Fill(Tbl);
                return Tbl;

            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_Product_Kartext_DetailProductItems", "", "0", "");
                return null;
            }
            finally
            {
                cn.Close();
            }
        }
    }
}
