/*
 * Runs two person reports through stored procedures on the shared SqlCmd, both filtered by shift,
 * an optional date range, a person id and a first-account flag, and each returns FillMethod's
 * table. Report 2 also sends a color value.
 */
using System;
using System.Data;
using DataAccess;
using System.Data.SqlClient;
using LorveVik;
using DataAccess.DataProviders;

namespace BusinessLogic
{
    public partial class DBFunctions : DataBase
    {
        /// <summary>
        /// SearchDate is sent beside the dates, which are always sent, so whether the range filters
        /// anything is left to the procedure.
        /// </summary>
        public DataTable Pr_Select_Person2Report(bool Shift, bool SearchDate, DateTime StartDateTime, DateTime EndDateTime, string PersonId, bool FirstAccount, string Person2Report_Color)
        {
            Command_SP("Pr_Select_Person2Report");
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@SearchDate", SearchDate).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
            // PersonId is a string converted to BigInt by the provider when the command runs;
            // Person2Report_Color is likewise a string sent as Int.
            SqlCmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FirstAccount", FirstAccount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Person2Report_Color", Person2Report_Color).SqlDbType = SqlDbType.Int;
            return FillMethod();
        }

        /// <summary>
        /// Same parameters as report 2 without the color.
        /// </summary>
        public DataTable Pr_Select_Person3Report(bool Shift, bool SearchDate, DateTime StartDateTime, DateTime EndDateTime, string PersonId, bool FirstAccount)
        {
            Command_SP("Pr_Select_Person3Report");
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@SearchDate", SearchDate).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FirstAccount", FirstAccount).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }        
    }
}
