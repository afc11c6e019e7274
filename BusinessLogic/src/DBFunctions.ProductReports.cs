/*
 * Runs two product reports through stored procedures on the shared SqlCmd and returns FillMethod's
 * table. Report 3 filters by product, storage, a reference type, an optional date range and a
 * first-account flag, and report 4 by a date range alone.
 */
using System;
using System.Data;
using DataAccess;
using System.Data.SqlClient;
using LorveVik;
using DataAccess.DataProviders;

namespace BusinessLogic
{
    partial class DBFunctions : DataBase
    {
        /// <summary>
        /// Parameters are added out of signature order, which has no effect because stored
        /// procedure parameters are matched by name; ProductId and StorageId are strings sent as
        /// BigInt.
        /// </summary>
        public DataTable Pr_Select_Product3Report(bool SearchDate, DateTime StartDate,
            DateTime EndDate, string ProductId, string StorageId, bool FirstAccount, int RefType)
        {
            Command_SP("Pr_Select_Product3Report");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@StorageId", StorageId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SearchDate", SearchDate).SqlDbType = SqlDbType.Bit;

            SqlCmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@StartDate", StartDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDate", EndDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@FirstAccount", FirstAccount).SqlDbType = SqlDbType.Bit;
            return FillMethod();
        }

        public DataTable Pr_Select_Product4Report(DateTime StartDate, DateTime EndDate)
        {
            Command_SP("Pr_Select_Product4Report");
            SqlCmd.Parameters.AddWithValue("@StartDate", StartDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDate", EndDate).SqlDbType = SqlDbType.DateTime;
            return FillMethod();
        }
    }
}
