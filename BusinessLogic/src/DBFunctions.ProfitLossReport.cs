/*
 * Reads the profit and loss report for a date-time range through a stored procedure, with
 * SearchDate sent as a bit beside the dates so the procedure decides whether the range applies,
 * and returns FillMethod's table.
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
        public DataTable Pr_Select_ProfitLoss_Report(DateTime StartDateTime, DateTime EndDateTime, bool SearchDate)
        {
            Command_SP("Pr_Select_ProfitLoss_Report");
            SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@SearchDate", SearchDate).SqlDbType = SqlDbType.Bit;
            return FillMethod();
        }

    }
}
