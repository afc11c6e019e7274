/*
 * Records a login log entry for a user and reads the user in/out report for a date-time range,
 * both through stored procedures run on the shared SqlCmd.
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
        /// Type is passed through as an int with no check, and dtLog comes from the caller rather
        /// than the clock, so the stored date is whatever the caller supplies.
        /// </summary>
        public bool Pr_InsUp_LoginLog(int Type, DateTime dtLog, string UserId, string SystemInfo)
        {
            Command_SP("Pr_InsUp_LoginLog");
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Date", dtLog).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@SystemInfo", SystemInfo).SqlDbType = SqlDbType.NVarChar;
            return Execute();
        }

        /// <summary>
        /// Parameters are added in a different order from the signature; stored procedure
        /// parameters are matched by name, so the order has no effect.
        /// </summary>
        public DataTable Pr_Select_UserInOut1Report(string UserId, DateTime StartDateTime, DateTime EndDateTime)
        {
            Command_SP("Pr_Select_UserInOut1Report");
            SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
    }
}
