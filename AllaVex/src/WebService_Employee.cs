/*
 * Exposes SOAP web methods for employee attendance: a login check, lists of employees, employee
 * groups, working hours, in/out records, leaves and monthly reports, plus saves for in/out times
 * and leaves. Every method except Connect_To_WebService and LoginUser first compares its UserPass
 * argument with one fixed string and gives up with -100 on a mismatch. Each list method gets a
 * DataTable from DBExecuteCommand.DbInstance and reports the outcome through the ref Res: -1 for a
 * null table, 0 for no rows, 1 once the rows are copied into an array of DP_ items, every column
 * turned into a string. Save and update methods hand their arguments straight to the data layer
 * and return its reply.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.Services;
using Customer_BusinessLogic;
using Customer_DataAccess;
using System.IO;
using Customer_DataAccess.DataProviders;

namespace AllaVex
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class WebService_Employee : System.Web.Services.WebService
    {
        #region General Functions

        [WebMethod]
        public bool Connect_To_WebService()
        {
            // Config.txt is looked up in the application's base directory, not the current
            // directory. The result is always true, so the only failure a caller can see is an
            // exception thrown from Read_ConfigFile.
            DataBase.Read_ConfigFile(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Config.txt"));
            return true;
        }

        [WebMethod]
        public DP_LoginResItems LoginUser(string Username, string Password)
        {
            DP_LoginResItems Res = new DP_LoginResItems();

            // Credentials go to the data layer unchanged. A null table means the query failed, an
            // empty table means no match, and with several rows only the first is read.
            DataTable ResultTable = DBExecuteCommand.DbInstance.Employee_Pr_LoginUsers(Username, Password);

            if (ResultTable == null)
            {
                // -1 signals a data-layer failure and 0 signals wrong credentials; each outcome
                // carries its own user-facing message in ResText.
                Res.Res = -1;
                Res.ResText = "دریافت اطلاعات کاربری شما با خطا مواجه شد.";
            }
            else if (ResultTable.Rows.Count == 0)
            {
                Res.Res = 0;
                Res.ResText = "نام کاربری و یا رمز عبور اشتباه می باشند.";
            }
            else
            {
                // Only Id and Username come from the row. UserType, AgentId, AgentName and
                // IsActive are fixed, so every logged-in employee gets type "0", agent "0", no
                // agent name, and active status.
                Res.Res = 1;
                Res.ResText = "";

                Res.UserId = ResultTable.Rows[0]["Id"].ToString();
                Res.UserType = "0";
                Res.UserName = ResultTable.Rows[0]["Username"].ToString();
                Res.AgentId = "0";
                Res.AgentName = "";
                Res.IsActive = true;
            }

            return Res;
        }

        #endregion

        #region Employee Functions

        [WebMethod]
        public DP_EmployeeListItems[] Select_Employee_List(string UserPass, ref int Res)
        {
            // Default set before any check. Each return path below overwrites it with -100, -1, 0
            // or 1.
            Res = -2;
            if (UserPass != "<SERVICE_PASSWORD>")
            {
                Res = -100;
                return null;
            }

            // Stays null for the -100, -1 and 0 outcomes, so callers must check Res before
            // touching the array.
            DP_EmployeeListItems[] EmpArray = null;

            DataTable ResultTable = DBExecuteCommand.DbInstance.Employee_Pr_Select_Employees();

            if (ResultTable == null)
            {
                Res = -1;
                return EmpArray;
            }

            if (ResultTable.Rows.Count == 0)
            {
                Res = 0;
                return EmpArray;
            }

            Res = 1;
            // Sized from the row count, so i fills each slot exactly once; for example, 3 rows
            // fill indexes 0, 1 and 2.
            EmpArray = new DP_EmployeeListItems[ResultTable.Rows.Count];
            int i = 0;

            foreach (DataRow R in ResultTable.Rows)
            {
                DP_EmployeeListItems Item = new DP_EmployeeListItems();

                // Columns are read by name and converted with ToString. A DBNull value becomes an
                // empty string, and a missing column name throws instead of returning a partial
                // array.
                Item.Id = R["Id"].ToString();
                Item.FullName = R["FullName"].ToString();
                // The password is never read from the row, so every item reaches the caller with
                // an empty Password.
                Item.Password = string.Empty;
                Item.EmployeeGroupId = R["EmployeeGroupId"].ToString();

                EmpArray[i] = Item;
                i++;
            }

            return EmpArray;
        }

        [WebMethod]
        public string Save_Employee_InOut(string UserPass, string EmployeeId, string Password, string Comment)
        {
            if (UserPass != "<SERVICE_PASSWORD>")
            {
                // The rejection code is returned as the string "-100" because this method's result
                // is the data layer's string reply.
                return "-100";
            }

            // The result is passed through as-is, so its meaning is defined by
            // Employee_Pr_InsUp_IntOutTimes, not by this method.
            return DBExecuteCommand.DbInstance.Employee_Pr_InsUp_IntOutTimes(EmployeeId, Password, Comment);
        }

        [WebMethod]
        public DP_EmployeeGroupListItems[] Select_EmployeeGroup_List(string UserPass, ref int Res)
        {
            // Follows the same Res protocol as Select_Employee_List: -100, -1, 0 or 1.
            Res = -2;
            if (UserPass != "<SERVICE_PASSWORD>")
            {
                Res = -100;
                return null;
            }

            DP_EmployeeGroupListItems[] EmpGroupArray = null;

            DataTable ResultTable = DBExecuteCommand.DbInstance.Employee_Pr_Select_EmployeeGroups();

            if (ResultTable == null)
            {
                Res = -1;
                return EmpGroupArray;
            }

            if (ResultTable.Rows.Count == 0)
            {
                Res = 0;
                return EmpGroupArray;
            }

            Res = 1;
            // One array slot per row, filled in row order by the loop below.
            EmpGroupArray = new DP_EmployeeGroupListItems[ResultTable.Rows.Count];
            int i = 0;

            foreach (DataRow R in ResultTable.Rows)
            {
                DP_EmployeeGroupListItems Item = new DP_EmployeeGroupListItems();

                Item.Id = R["Id"].ToString();
                Item.Title = R["Title"].ToString();
                Item.Comment = R["Comment"].ToString();

                EmpGroupArray[i] = Item;
                i++;
            }

            return EmpGroupArray;
        }

        [WebMethod]
        public DP_HoursOfWorksListItems[] Select_HoursOfWorks_List(string UserPass, string EmployeeGroupId, ref int Res)
        {
            Res = -2;
            if (UserPass != "<SERVICE_PASSWORD>")
            {
                Res = -100;
                return null;
            }

            DP_HoursOfWorksListItems[] HOfWArray = null;

            // EmployeeGroupId is forwarded as received; any filtering by it happens in the data
            // layer.
            DataTable ResultTable = DBExecuteCommand.DbInstance.Employee_Pr_Select_HoursOfWorks(EmployeeGroupId);

            if (ResultTable == null)
            {
                Res = -1;
                return HOfWArray;
            }

            if (ResultTable.Rows.Count == 0)
            {
                Res = 0;
                return HOfWArray;
            }

            Res = 1;
            HOfWArray = new DP_HoursOfWorksListItems[ResultTable.Rows.Count];
            int i = 0;

            foreach (DataRow R in ResultTable.Rows)
            {
                DP_HoursOfWorksListItems Item = new DP_HoursOfWorksListItems();

                Item.Id = R["Id"].ToString();
                Item.EmployeeGroupId = R["EmployeeGroupId"].ToString();
                // DayOfWeek and DayOfWeekText are both copied from the row, so the caller receives
                // both values side by side.
                Item.DayOfWeek = R["DayOfWeek"].ToString();
                Item.StartTime = R["StartTime"].ToString();
                Item.EndTime = R["EndTime"].ToString();
                Item.Comment = R["Comment"].ToString();
                Item.Title = R["Title"].ToString();
                Item.DayOfWeekText = R["DayOfWeekText"].ToString();

                HOfWArray[i] = Item;
                i++;
            }

            return HOfWArray;
        }


        [WebMethod]
        public string Save_InOutTime(string UserPass, string EmployeeId, DateTime Date, string InTime,
                                     string InComment, string OutTime, string OutComment)
        {
            if (UserPass != "<SERVICE_PASSWORD>")
            {
                return "-100";
            }

            // Date stays a DateTime while InTime and OutTime stay strings; all of them go to the
            // data layer unchanged.
            return DBExecuteCommand.DbInstance.Employee_Pr_Insert_InOutTime(EmployeeId, Date, InTime,
                                                                    InComment, OutTime, OutComment);
        }

        [WebMethod]
        public int Update_InOutTime(string UserPass, string Id, string InTime,
                                      string InComment, string OutTime, string OutComment)
        {
            if (UserPass != "<SERVICE_PASSWORD>")
            {
                return -100;
            }

            // The data layer's boolean becomes 1 for true and 0 for false. This keeps three
            // distinct ints: 1, 0 and -100 for a rejected UserPass.
            if (DBExecuteCommand.DbInstance.Employee_Pr_Update_InOutTime(Id, InTime, InComment, OutTime, OutComment))
                return 1;

            return 0;
        }

        [WebMethod]
        public DP_InOutListItems[] Select_InOut_List(string UserPass, string EmployeeId, DateTime FromDate, DateTime ToDate, ref int Res)
        {
            Res = -2;
            if (UserPass != "<SERVICE_PASSWORD>")
            {
                Res = -100;
                return null;
            }

            DP_InOutListItems[] IOArray = null;

            // FromDate and ToDate are forwarded without an order check, so a FromDate later than
            // ToDate is left to the query.
            DataTable ResultTable = DBExecuteCommand.DbInstance.Employee_Pr_Select_InOutTimes(EmployeeId, FromDate, ToDate);

            if (ResultTable == null)
            {
                Res = -1;
                return IOArray;
            }

            if (ResultTable.Rows.Count == 0)
            {
                Res = 0;
                return IOArray;
            }

            Res = 1;
            IOArray = new DP_InOutListItems[ResultTable.Rows.Count];
            int i = 0;

            foreach (DataRow R in ResultTable.Rows)
            {
                DP_InOutListItems Item = new DP_InOutListItems();

                Item.Id = R["Id"].ToString();
                Item.EmployeeId = R["EmployeeId"].ToString();
                Item.FullName = R["FullName"].ToString();
                // Date is ToString of whatever type the column holds. If that type is DateTime,
                // the text follows the server's current culture.
                Item.Date = R["Date"].ToString();
                Item.InTime = R["InTime"].ToString();
                Item.InComment = R["InComment"].ToString();
                Item.OutTime = R["OutTime"].ToString();
                Item.OutComment = R["OutComment"].ToString();
                // Duration arrives already computed by the data layer; this method only converts
                // it to text.
                Item.Duration = R["Duration"].ToString();
                Item.DayName = R["DayName"].ToString();

                IOArray[i] = Item;
                i++;
            }

            return IOArray;
        }

        [WebMethod]
        public string Save_LeaveTime(string UserPass, string Id, string EmployeeId, int LeaveType, DateTime FromDate, DateTime ToDate,
                                     string Duration, string Comment)
        {
            if (UserPass != "<SERVICE_PASSWORD>")
            {
                return "-100";
            }

            // Both Id and EmployeeId are forwarded, with LeaveType as an int, and the data layer's
            // string reply is returned unchanged.
            return DBExecuteCommand.DbInstance.Employee_Pr_InsUp_LeaveTime(Id, EmployeeId, LeaveType, FromDate, ToDate, Duration,
                                                                    Comment);
        }

        [WebMethod]
        public DP_LeaveTimeListItems[] Select_LeaveTime_List(string UserPass, string EmployeeId, int LeaveType, DateTime FromDate, DateTime ToDate, ref int Res)
        {
            Res = -2;
            if (UserPass != "<SERVICE_PASSWORD>")
            {
                Res = -100;
                return null;
            }

            DP_LeaveTimeListItems[] LeaveArray = null;

            // LeaveType travels as an int together with the date range, and no validation is done
            // here.
            DataTable ResultTable = DBExecuteCommand.DbInstance.Employee_Pr_Select_Leaves(EmployeeId, LeaveType, FromDate, ToDate);

            if (ResultTable == null)
            {
                Res = -1;
                return LeaveArray;
            }

            if (ResultTable.Rows.Count == 0)
            {
                Res = 0;
                return LeaveArray;
            }

            Res = 1;
            LeaveArray = new DP_LeaveTimeListItems[ResultTable.Rows.Count];
            int i = 0;

            foreach (DataRow R in ResultTable.Rows)
            {
                DP_LeaveTimeListItems Item = new DP_LeaveTimeListItems();

                Item.Id = R["Id"].ToString();
                Item.EmployeeId = R["EmployeeId"].ToString();
                // LeaveType comes back as a string next to LeaveTypeText, so the int sent in and
                // the value returned differ in type.
                Item.LeaveType = R["LeaveType"].ToString();
                Item.FromDate = R["FromDate"].ToString();
                Item.ToDate = R["ToDate"].ToString();
                Item.Duration = R["Duration"].ToString();
                Item.Comment = R["Comment"].ToString();
                Item.OkAdminId = R["OkAdminId"].ToString();
                Item.LeaveTypeText = R["LeaveTypeText"].ToString();
                Item.FullName = R["FullName"].ToString();
                Item.Date = R["Date"].ToString();
                Item.StartLeave = R["StartLeave"].ToString();
                // StartLeave and EndLeave are copied in addition to FromDate and ToDate; all four
                // reach the caller as strings.
                Item.EndLeave = R["EndLeave"].ToString();

                LeaveArray[i] = Item;
                i++;
            }

            return LeaveArray;
        }

        [WebMethod]
        public DP_MonthlyReportListItems[] Select_MonthlyReport_List(string UserPass, string EmployeeId, DateTime FromDate, DateTime ToDate, ref int Res)
        {
            Res = -2;
            if (UserPass != "<SERVICE_PASSWORD>")
            {
                Res = -100;
                return null;
            }

            DP_MonthlyReportListItems[] MonthlyReportArray = null;

            // Uses the same pass-through of EmployeeId and the date range as Select_InOut_List,
            // and the same Res codes.
            DataTable ResultTable = DBExecuteCommand.DbInstance.Employee_Pr_Select_MonthlyReport(EmployeeId, FromDate, ToDate);

            if (ResultTable == null)
            {
                Res = -1;
                return MonthlyReportArray;
            }

            if (ResultTable.Rows.Count == 0)
            {
                Res = 0;
                return MonthlyReportArray;
            }

            Res = 1;
            MonthlyReportArray = new DP_MonthlyReportListItems[ResultTable.Rows.Count];
            int i = 0;

            foreach (DataRow R in ResultTable.Rows)
            {
                DP_MonthlyReportListItems Item = new DP_MonthlyReportListItems();

                // The report rows carry no Id column, so every item gets the constant "0" and Id
                // cannot tell rows apart.
                Item.Id = "0";
                Item.Date = R["Date"].ToString();
                Item.DayName = R["DayName"].ToString();
                Item.InTime = R["InTime"].ToString();
                Item.OutTime = R["OutTime"].ToString();
                Item.Duration = R["Duration"].ToString();
                // DelayTime, LowTime and ExtraTime are taken from the data layer as computed
                // values; nothing here derives them from InTime or OutTime.
                Item.DelayTime = R["DelayTime"].ToString();
                Item.LowTime = R["LowTime"].ToString();
                Item.ExtraTime = R["ExtraTime"].ToString();
                Item.Comment = R["Comment"].ToString();

                MonthlyReportArray[i] = Item;
                i++;
            }

            return MonthlyReportArray;
        }

        #endregion

    }
}
