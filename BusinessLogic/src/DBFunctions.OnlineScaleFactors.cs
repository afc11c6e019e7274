/*
 * Inserts, updates, deletes and reads online scale factor records and reads the online scale
 * settings table. The insert builds its own connection and command, takes the user id from the
 * shared Parameters.UserId rather than an argument, and turns any exception into a log entry and
 * false. The other writes and reads go through Command_SP on the shared SqlCmd and return
 * Execute's or FillMethod's result.
 */
using System;
using System.Data;
using DataAccess;
using System.Data.SqlClient;
using LorveVik;

namespace BusinessLogic
{
    partial class DBFunctions : DataBase
    {
        /// <summary>
        /// A local SqlCmd is declared here and hides the shared one, so this insert leaves the
        /// shared command as it was.
        /// </summary>
        public bool Pr_Ins_OnlineScaleFactors(string Id, int ScaleType, string Barcode, string FactorId, int RefType)
        {
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = SqlCon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Ins_OnlineScaleFactors";
                SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@ScaleType", ScaleType).SqlDbType = SqlDbType.Int;
                SqlCmd.Parameters.AddWithValue("@Barcode", Barcode).SqlDbType = SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.Int;
                // The connection must be opened by hand here, since ExecuteNonQuery, unlike a data
                // adapter's Fill, does not open it.
                SqlCon.Open();
                SqlCmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception E1)
            {
                // Any failure, including an Id or FactorId string that cannot convert to BigInt,
                // is logged under the procedure name and reported as false.
                Application_Log.Write_To_LogFile(E1.Message, "Pr_Ins_OnlineScaleFactors", "", "0", "");
                return false;
            }
            finally
            {
                // Close runs on both paths, so the connection is released even after a failed
                // insert.
                SqlCon.Close();
            }
        }

        public bool Pr_Update_TempFactorReport(string FactorId, string UsedFactorId, int FactorType, string UserId)
        {
            Command_SP("Pr_Update_TempFactorReport");
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UsedFactorId", UsedFactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UsedUserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorType", FactorType).SqlDbType = SqlDbType.Int;
            return Execute();
        }

        /// <summary>
        /// Sends a scale type and a single date; which rows that date selects is decided by the
        /// procedure.
        /// </summary>
        public bool Pr_Delete_OnlineScaleFactors(int ScaleType, DateTime Date)
        {
            Command_SP("Pr_Delete_OnlineScaleFactors");
            SqlCmd.Parameters.AddWithValue("@ScaleType", ScaleType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Date", Date).SqlDbType = SqlDbType.DateTime;
            return Execute();
        }

        /// <summary>
        /// A null or empty Where returns the whole settings table; otherwise it is appended after a
        /// space.
        /// </summary>
        public DataTable Select_OnlineScaleSettings(string Where)
        {
            string Query = "SELECT * FROM dbo.OnlineScaleSettings";
            if (!string.IsNullOrEmpty(Where))
                Query += " " + Where; 
            return Run_Query(Query, false);
        }

        public DataTable Pr_Select_OnlineScaleFactors(DateTime FromDate, DateTime ToDate)
        {
            Command_SP("Pr_Select_OnlineScaleFactors");
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            return FillMethod();
        }
    }
}
