/*
 * Runs Pr_Select_DetailProduct_WithBarcode with a barcode text, a DetailProductListTypeBarCodeId
 * and a product id, and returns the rows as a DataTable. It logs any exception and then returns
 * null.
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
        public DataTable Pr_Select_DetailProduct_WithBarcode(string Barcode, string DetailProductListTypeBarCodeId, string ProductId)
        {
            var cn = new SqlConnection(CreateConnectionString());
            var Cmd = new SqlCommand();
            try
            {

                Cmd.Connection = cn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_DetailProduct_WithBarcode";
                // Only the barcode is sent as nvarchar. The two id strings must convert to bigint
                // at execution, or the method returns null.
                Cmd.Parameters.AddWithValue("@BarCode", Barcode).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@DetailProductListTypeBarCodeId", DetailProductListTypeBarCodeId).SqlDbType =
                    SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
                var Tbl = new DataTable();
                var Adp = new SqlDataAdapter();
                Adp.SelectCommand = Cmd;
                // Fill handles opening and closing the connection, and a result without rows gives
                // an empty table rather than null.
                Adp.Fill(Tbl);
                return Tbl;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_DetailProduct_WithBarcode", "", "0", "");
                return null;
            }
            finally
            {
                cn.Close();
            }
        }
    }
}
