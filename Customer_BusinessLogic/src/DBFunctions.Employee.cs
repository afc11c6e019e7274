/*
 * Wraps the employee database's stored procedures for employee groups, hours of work, daily in/out
 * times, leave and a date-ranged report, and each call opens its own SqlConnection from
 * Create_Employee_ConnectionString. Every method builds a StoredProcedure SqlCommand and attaches
 * typed parameters. It then either fills a new DataTable through a SqlDataAdapter or runs
 * ExecuteNonQuery and reads an @ResId output. Errors never reach the caller: each catch logs the
 * message and procedure name through Application_Log.Write_To_LogFile and returns null, "0" or
 * false instead. The only state used beyond the arguments is Parameters.UserId, which the two
 * in/out writes send as the acting user.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using LorveVik;
using Customer_DataAccess;

namespace Customer_BusinessLogic
{
    public partial class DBFunctions :DataBase
    {
        /// <summary>
        /// Takes no input. A null result means something threw and was logged, while an empty table
        /// means the procedure returned no rows, so callers must check for null before touching
        /// Rows.
        /// </summary>
        public DataTable Employee_Pr_Select_EmployeeGroups()
        {
            // The connection and command are local to the call, so no method here depends on
            // another having run first.
            SqlConnection con = new SqlConnection( Create_Employee_ConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_EmployeeGroups";

                DataTable tbl = new DataTable();
                SqlDataAdapter adptr = new SqlDataAdapter();
                adptr.SelectCommand = cmd;
                // SqlDataAdapter.Fill opens a closed connection itself and closes it again
                // afterwards, which is why the reading methods never call con.Open. The Close in
                // finally is then harmless.
                adptr.Fill(tbl);

                return tbl;
            }
            catch (Exception ex)
            {
                // The exception is swallowed here. The caller only sees null, and the procedure
                // name passed as the second argument identifies the failing call in the log.
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_EmployeeGroups", "", "0", "");
                return null;
            }
            finally
            {
                con.Close();
            }
        }
        public DataTable Employee_Pr_Select_HoursOfWorks(string EmployeeGroupId)
        {
            SqlConnection con = new SqlConnection(Create_Employee_ConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_HoursOfWorks";

                // The id arrives as a string but is typed BigInt, so the provider converts it when
                // the command runs. Text such as "12a" cannot convert, the error lands in the
                // catch, and the method returns null.
                cmd.Parameters.AddWithValue("@EmployeeGroupId", EmployeeGroupId).SqlDbType = SqlDbType.BigInt;
                

                DataTable tbl = new DataTable();
                SqlDataAdapter adptr = new SqlDataAdapter();
                adptr.SelectCommand = cmd;
                adptr.Fill(tbl);

                return tbl;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_HoursOfWorks", "", "0", "");
                return null;
            }
            finally
            {
                con.Close();
            }
        }
        public string Employee_Pr_Insert_InOutTime(string EmployeeId, DateTime Date,string InTime,string InComment,string OutTime,string OutComment)
        {
            string result = "0";
            SqlConnection con = new SqlConnection( Create_Employee_ConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Insert_InOutTime";

                cmd.Parameters.AddWithValue("@EmployeeId", EmployeeId).SqlDbType = SqlDbType.BigInt;
                // SqlDbType.Date sends only the calendar date, so any time of day inside Date is
                // dropped. The clock times travel separately in InTime and OutTime.
                cmd.Parameters.AddWithValue("@Date", Date).SqlDbType = SqlDbType.Date;
                // InTime and OutTime are strings typed as Time. A value the provider does not
                // accept as a time makes ExecuteNonQuery throw, and the method returns "0".
                cmd.Parameters.AddWithValue("@InTime", InTime).SqlDbType = SqlDbType.Time;
                cmd.Parameters.AddWithValue("@InComment", InComment).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@OutTime", OutTime).SqlDbType = SqlDbType.Time;
                cmd.Parameters.AddWithValue("@OutComment", OutComment).SqlDbType = SqlDbType.NVarChar;
                // The acting user is whatever Parameters.UserId holds at call time. Callers cannot
                // pass a different one.
                cmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;

                // AddWithValue with 0 creates an Int parameter. Marked as Output, it receives the
                // value the procedure assigns, and that value is readable only after
                // ExecuteNonQuery returns.
                cmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                // If the procedure leaves @ResId NULL, Value is DBNull and ToString yields an
                // empty string rather than "0".
                result = cmd.Parameters["@ResId"].Value.ToString();
            }
            catch (Exception ex)
            {
                result = "0";
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Insert_InOutTime", "", "0", "");
            }
            finally
            {
                con.Close();
            }
            return result;
        }
        /// <summary>
        /// Returns true whenever ExecuteNonQuery completes, even if no row matched Id, because the
        /// affected-row count is discarded. It returns false only when an exception was caught.
        /// </summary>
        public bool Employee_Pr_Update_InOutTime(string Id, string InTime, string InComment, string OutTime, string OutComment)
        {
            bool result = false;
            SqlConnection con = new SqlConnection( Create_Employee_ConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Update_InOutTime";

                cmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@InTime", InTime).SqlDbType = SqlDbType.Time;
                cmd.Parameters.AddWithValue("@InComment", InComment).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@OutTime", OutTime).SqlDbType = SqlDbType.Time;
                cmd.Parameters.AddWithValue("@OutComment", OutComment).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
                
                con.Open();
                cmd.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Update_InOutTime", "", "0", "");
            }
            finally
            {
                con.Close();
            }
            return result;
        }
        /// <summary>
        /// Returns the in/out rows for one employee between two dates, or null on any failure.
        /// </summary>
        public DataTable Employee_Pr_Select_InOutTimes(string EmployeeId, DateTime FromDate, DateTime ToDate)
        {
            SqlConnection con = new SqlConnection( Create_Employee_ConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_InOutTimes";

                cmd.Parameters.AddWithValue("@EmployeeId", EmployeeId).SqlDbType = SqlDbType.BigInt;
                // Both bounds go as Date, so times are stripped. For example, a ToDate carrying
                // 18:00 reaches the procedure as that day alone, and whether the bound is
                // inclusive is decided by the procedure.
                cmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.Date;
                cmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.Date;                
                DataTable tbl = new DataTable();
                SqlDataAdapter adptr = new SqlDataAdapter();
                adptr.SelectCommand = cmd;
                adptr.Fill(tbl);

                return tbl;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_InOutTimes", "", "0", "");
                return null;
            }
            finally
            {
                con.Close();
            }
        }
        public string Employee_Pr_InsUp_LeaveTime(string Id, string EmployeeId,int LeaveType, DateTime FromDate, DateTime ToDate, string Duration, string Comment)
        {
            string result = "0";
            SqlConnection con = new SqlConnection( Create_Employee_ConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "Pr_InsUp_LeaveTime";

                cmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@EmployeeId", EmployeeId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@LeaveType", LeaveType).SqlDbType = SqlDbType.Int;
                // Unlike the in/out methods, the leave bounds are typed DateTime, so the time of
                // day survives. A FromDate of 09:00 reaches the procedure as 09:00, not midnight.
                // Duration is passed as free text.
                cmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@Duration", Duration).SqlDbType = SqlDbType.NVarChar;
                cmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
                
                cmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
                con.Open();
                cmd.ExecuteNonQuery();
                result = cmd.Parameters["@ResId"].Value.ToString();
            }
            catch (Exception ex)
            {
                result = "0";
                Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_LeaveTime", "", "0", "");
            }
            finally
            {
                con.Close();
            }
            return result;
        }
        /// <summary>
        /// Reads leave rows filtered by employee, LeaveType and a DateTime range, and returns null
        /// on failure.
        /// </summary>
        public DataTable Employee_Pr_Select_Leaves(string EmployeeId, int LeaveType, DateTime FromDate, DateTime ToDate)
        {
            SqlConnection con = new SqlConnection( Create_Employee_ConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_Leaves";

                cmd.Parameters.AddWithValue("@EmployeeId", EmployeeId).SqlDbType = SqlDbType.BigInt;
                cmd.Parameters.AddWithValue("@LeaveType", LeaveType).SqlDbType = SqlDbType.Int;
                // These bounds keep their time part, matching how Employee_Pr_InsUp_LeaveTime
                // stores leave. Callers should therefore pass comparable DateTime values, not bare
                // dates.
                cmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;

                DataTable tbl = new DataTable();
                SqlDataAdapter adptr = new SqlDataAdapter();
                adptr.SelectCommand = cmd;
                adptr.Fill(tbl);

                return tbl;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_Leaves", "", "0", "");
                return null;
            }
            finally
            {
                con.Close();
            }
        }
        /// <summary>
        /// The range is whatever the caller passes. Nothing here limits it to one month.
        /// </summary>
        public DataTable Employee_Pr_Select_MonthlyReport(string EmployeeId, DateTime FromDate, DateTime ToDate)
        {
            SqlConnection con = new SqlConnection( Create_Employee_ConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = con;
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_MonthlyReport";

                cmd.Parameters.AddWithValue("@EmployeeId", EmployeeId).SqlDbType = SqlDbType.BigInt;
                // Like Employee_Pr_Select_InOutTimes, the bounds are sent as Date, so any time
                // part is dropped before the procedure sees them.
                cmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.Date;
                cmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.Date;

                DataTable tbl = new DataTable();
                SqlDataAdapter adptr = new SqlDataAdapter();
                adptr.SelectCommand = cmd;
                adptr.Fill(tbl);

                return tbl;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_MonthlyReport", "", "0", "");
                return null;
            }
            finally
            {
                con.Close();
            }
        }
    }
}
