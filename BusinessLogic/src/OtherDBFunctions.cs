/*
 * Calls two stored procedures on the database reached through the inherited
 * CreateConnectionString, using one fresh connection per method that is closed in finally.
 * Exceptions from the try blocks are logged and turned into null or false.
 */
using LorveVik;
using DataAccess;
using DataAccess.DataProviders;
using PublicFunctions;
using System;
using System.Data;
using System.Data.SqlClient;

namespace BusinessLogic
{
    /// <summary>
    /// Inherits from DataBase, so its connection string comes from CreateConnectionString instead
    /// of the food-court group one.
    /// </summary>
    public class OtherDBFunctions : DataBase
    {
        /// <summary>
        /// Passes a start date and three bit flags to Pr_Select_MobileFactors; how the flags
        /// combine is decided by the procedure.
        /// </summary>
        public DataTable Pr_Select_MobileFactors(DateTime FromDate, Boolean AndroidOrder, Boolean CallCenterOrder, Boolean AndroidOrderTaker)
        {
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_MobileFactors";
                cmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@AndroidOrder", AndroidOrder).SqlDbType = SqlDbType.Bit;
                cmd.Parameters.AddWithValue("@CallCenterOrder", CallCenterOrder).SqlDbType = SqlDbType.Bit;
                cmd.Parameters.AddWithValue("@AndroidOrderTaker", AndroidOrderTaker).SqlDbType = SqlDbType.Bit;
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                // Fill opens and closes the connection itself; null means an exception, while an
                // empty table means no rows.
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "OtherDBFunctions-Pr_Select_MobileFactors", "", "0", "");
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }
        public Boolean Pr_Update_Factor_IsPrinted(Int32 RefId, String FactorId)
        {
            Boolean Ok = false;
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = Conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Update_Factor_IsPrinted";
                cmd.Parameters.AddWithValue("@RefId", RefId).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
                Conn.Open();
                cmd.ExecuteNonQuery();
                Ok = true;
            }
            catch (Exception ex)
            {
                Ok = false;
                // The log input, such as "FactorId=1045 - RefId:3", records both values so the
                // failed call can be traced.
                String InputData = "FactorId=" + FactorId + " - RefId:" + RefId.ToString();
                Application_Log.Write_To_LogFile(ex.Message, "OtherDBFunctions-Pr_Update_Factor_IsPrinted", InputData, "0", "");
            }
            finally
            {
                Conn.Close();
            }
            return Ok;
        }
    }
}
