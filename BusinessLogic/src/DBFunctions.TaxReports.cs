/*
 * Runs two tax reports through stored procedures on the shared SqlCmd, each for a FromDate to
 * ToDate range, and returns FillMethod's table.
 */
using System;
using System.Data;
using DataAccess;
using System.Data.SqlClient;
using LorveVik;

namespace BusinessLogic
{
    public partial class DBFunctions : DataBase
    {
        public DataTable Pr_Select_Tax1Report(DateTime FromDate, DateTime ToDate)
        {
            Command_SP("Pr_Select_Tax1Report");
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            return FillMethod();
        }

        /// <summary>
        /// Same parameters as report 1; only the procedure differs.
        /// </summary>
        public DataTable Pr_Select_Tax2Report(DateTime FromDate, DateTime ToDate)
        {
            Command_SP("Pr_Select_Tax2Report");
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            return FillMethod();
        }
    }
}
