/*
 * Reads a user's log entries for a date range through a stored procedure on the shared SqlCmd and
 * returns FillMethod's table.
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
        /// Code, Part, Operation, Comment and Number are all passed through as NVarChar text, so
        /// how each one filters, and whether an empty value means no filter, is decided by the
        /// procedure.
        /// </summary>
        public DataTable Pr_Select_UserLog_ByUserId(string UserId, DateTime FromDate, DateTime ToDate, string Code, string Part, string Operation, string Comment, string Number)
        {
            Command_SP("Pr_Select_UserLog_ByUserId");
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@Code", Code).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Part", Part).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Operation", Operation).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Number", Number).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }
    }
}
