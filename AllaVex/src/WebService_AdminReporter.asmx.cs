/*
 * Exposes an ASP.NET SOAP web service through which a client reads sales totals for a pack number,
 * alongside a set of plain data-carrying classes. Each report method passes its string date
 * parameters to a stored-procedure call on DBExecuteCommand.DbInstance. It then reshapes the
 * returned DataTable into either a string array indexed by month or day, or an array of ChartItems
 * label/value pairs. Month-scoped reports first compute the month's day count with
 * PublicFunctions.DateFunctions.CountDay_OfMonth and pass it down, while day-scoped ones pass the
 * day as given. In every report method an exception is logged and the caller receives null, the
 * same value returned when the database call yields no table; the methods share no state, so they
 * can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Web.Services;
using RestSharp;
using Newtonsoft.Json;
namespace AllaVex
{
    /// <summary>
    /// class برای نگهداری اطلاعاتی که سامانه در اختیار بارن قرار ميدهد
    /// </summary>
    public class CheckSystemResult
    {
        /// <summary>
        /// ResId and ResMessage pair a numeric result code with its text; the same pair is repeated
        /// in MethodResult and ActivationMethodResult rather than inherited, so a change to one
        /// copy does not reach the others.
        /// </summary>
        public int ResId { get; set; }
        public string ResMessage { get; set; }

        public bool IsActive { get; set; }
        public string AgentSupportPhone { get; set; }
        public string CentralSupportPhone { get; set; }
        public string AboutPack { get; set; }
        public string ShowUrlLink { get; set; }
        public string AgentName { get; set; }
        public string PersonName { get; set; }
        public string PersonNationalCode { get; set; }
        public string PersonMobile { get; set; }
        public string PersonBirthDate { get; set; }
        public string Banner { get; set; }
        public string BannerUrl { get; set; }

        public string ChatBotUrl { get; set; }


        /// <summary>
        /// Both lists have no initializer, so they stay null until a caller assigns them and
        /// readers must check for null before iterating.
        /// </summary>
        public List<SubtitleMessage> SubtitleMessages { get; set; }
        public List<BradetoNews> Bradeto_News { get; set; }
    }
    /// <summary>
    /// SubtitleMessage and BradetoNews have the same Title, Message and Url shape but are separate
    /// types, so a list of one cannot hold items of the other.
    /// </summary>
    public class SubtitleMessage
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string Url { get; set; }

    }


    public class BradetoNews
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string Url { get; set; }

    }

    /// <summary>
    /// class برای نگهداری نتایج يک عملیات آپديت که خروجی است
    /// </summary>
    public class MethodResult
    {
        public int ResId { get; set; }
        public string ResMessage { get; set; }
    }
    /// <summary>
    /// Unlike the other classes here, these properties use lower-case names, so they serialize
    /// under lower-case names; statusCode is held as a string, not a number.
    /// </summary>
    public class ShortResponse
    {
        public string status { get; set; }
        public string message { get; set; }

        public string title { get; set; }

        public string shorturl { get; set; }

        public string statusCode { get; set; }
    }

    //مربوط به ارائه بسته های اينترنتي بارن
    /// <summary>
    /// class برای نگهداری اطلاعاتی که سامانه در اختیار بارن قرار ميدهد
    /// </summary>
    public class SupportDatByBradeto
    {
        public string PersonPackId { get; set; }
        public string RemainDayCount { get; set; }
        public string DiscountCode { get; set; }
        public string DiscountDesc { get; set; }
        public string URL { get; set; }
        public string LastVersion { get; set; }
        public string ChangeLog { get; set; }
        /// <summary>
        /// ServerDateTime is the only non-string member of this class, so it carries a typed
        /// timestamp while the day count, codes and version travel as text.
        /// </summary>
        public DateTime ServerDateTime { get; set; }
    }


    /// <summary>
    /// class برای نگهداری اطلاعاتی که سامانه در اختیار بارن قرار ميدهد
    /// </summary>
    public class UpdateBradetoInfo
    {
        public string Message { get; set; }
        public string URL1 { get; set; }
        public string URL2 { get; set; }
        public string VersionChangesUrl { get; set; }
        /// <summary>
        /// Versions is an array with no initializer, so it is null until set.
        /// </summary>
        public string[] Versions { get; set; }
    }

    /// <summary>
    /// class برای نگهداری اطلاعاتی که سامانه در اختیار بارن قرار ميدهد
    /// </summary>
    public class SubPackInfo
    {
        public int Code { get; set; }
        public string Title { get; set; }
        public int Count { get; set; }

    }

    public class ActivationMethodResult
    {
        public int ResId { get; set; }
        public string ResMessage { get; set; }
        public string ActivationSerial { get; set; }
        /// <summary>
        /// SubPacks is a public field rather than a property and is explicitly initialized to null,
        /// so code reading an ActivationMethodResult must handle a missing list.
        /// </summary>
        public List<SubPackInfo> SubPacks = null;
    }
    /// <summary>
    /// The namespace is the ASP.NET default and the binding declares WS-I Basic Profile 1.1
    /// conformance; changing the namespace changes the SOAP identity that existing clients are
    /// bound to.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class WebService_AdminReporter : System.Web.Services.WebService
    {
        /// <summary>
        /// Does no work and always returns true, so a client can call it to confirm the service is
        /// reachable before requesting reports.
        /// </summary>
        [WebMethod]
        public bool Connect_To_WebService()
        {
            return true;
        }

        /// <summary>
        /// Returns "-1" when the login procedure yields no table, "0" when it yields no rows,
        /// otherwise the Id column of the first row as text. This method has no try/catch, so a
        /// database exception reaches the caller as a SOAP fault instead of being logged.
        /// </summary>
        [WebMethod]
        public string Chec_Admin_LoginInfo(string PackNumber, string Password)
        {
            DataTable dt = DBExecuteCommand.DbInstance.Pr_Check_Login(PackNumber, Password);
            if (dt == null)
                return "-1";
            else if (dt.Rows.Count == 0)
                return "0";
            else
                return dt.Rows[0]["Id"].ToString();
        }


        /// <summary>
        /// Returns one string per row of the yearly procedure result, placed by each row's 1-based
        /// MonthIndex, so the caller reads month n at position n-1.
        /// </summary>
        [WebMethod]
        public string[] Select_TotalFinalAmount_SaleFactors_ByYear(string PackNumber, string Year)
        {
            try
            {
                // Month 12 is passed, so the procedure receives the day count of the last month of
                // Year; a non-numeric Year throws here and ends in the catch, returning null.
                string Number_OfDay_InMonth = PublicFunctions.DateFunctions.CountDay_OfMonth(Convert.ToInt32(Year), 12).ToString();
                DataTable SaleFactor_Dt = DBExecuteCommand.DbInstance.Pr_Select_Year_TotalFinalAmount_SaleFactors_ForMobile(PackNumber, Year, Number_OfDay_InMonth);
                if (SaleFactor_Dt == null)
                    return null;
                // The array has one slot per row, so MonthIndex values must lie in 1..row count:
                // with twelve rows indexed 1..12, slot 0 holds month 1 and slot 11 holds month 12.
                // An index outside that range throws and the catch returns null. If two rows share
                // an index, the later row overwrites the earlier one and an unfilled slot stays
                // null.
                string[] ReportResult = new string[SaleFactor_Dt.Rows.Count];
                foreach (DataRow dr in SaleFactor_Dt.Rows)
                {
                    int index = Convert.ToInt32(dr["MonthIndex"].ToString());
                    // A DBNull amount becomes an empty string through ToString, so the caller
                    // receives "" rather than "0" for such a row.
                    ReportResult[index - 1] = dr["FinalAmount"].ToString();
                }
                return ReportResult;
            }
            catch (Exception ex)
            {
                // Only ex.Message is logged, tagged with the method and class names; the caller
                // gets null, which looks the same as the no-table case above.
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Select_TotalFinalAmount_SaleFactors_ByYear",
                    "WebService_AdminReporter", "0", "");
                return null;
            }

        }


        /// <summary>
        /// Same shape as the yearly report, but indexed by day: the procedure is called with Year,
        /// Month and the month's day count, and day n lands at position n-1.
        /// </summary>
        [WebMethod]
        public string[] Select_TotalFinalAmount_SaleFactors_ByMonth(string PackNumber, string Year, string Month)
        {
            try
            {
                // Both Year and Month are parsed here, so non-numeric text in either one fails
                // before any database call and the method returns null.
                string Number_OfDay_InMonth = PublicFunctions.DateFunctions.CountDay_OfMonth(Convert.ToInt32(Year), Convert.ToInt32(Month)).ToString();
                DataTable SaleFactor_Dt = DBExecuteCommand.DbInstance.Pr_Select_Month_TotalFinalAmount_SaleFactors_ForMobile(PackNumber, Year, Month, Number_OfDay_InMonth);
                if (SaleFactor_Dt == null)
                    return null;
                // With 31 rows carrying DayIndex 1..31, slot 0 holds day 1 and slot 30 holds day
                // 31. A DayIndex larger than the row count throws into the catch.
                string[] ReportResult = new string[SaleFactor_Dt.Rows.Count];
                foreach (DataRow dr in SaleFactor_Dt.Rows)
                {
                    int index = Convert.ToInt32(dr["DayIndex"].ToString());
                    ReportResult[index - 1] = dr["FinalAmount"].ToString();
                }
                return ReportResult;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Select_TotalFinalAmount_SaleFactors_ByMonth",
                    "WebService_AdminReporter", "0", "");
                return null;
            }

        }


        /// <summary>
        /// Builds chart data for a month: each row becomes a ChartItems whose LegendName is the
        /// Username column and whose Value is the FinalAmount text.
        /// </summary>
        [WebMethod]
        public Classes.ChartItems[] Select_TotalFinalAmount_Users_InMonth(string PackNumber, string Year, string Month)
        {
            try
            {
                string Number_OfDay_InMonth = PublicFunctions.DateFunctions.CountDay_OfMonth(Convert.ToInt32(Year), Convert.ToInt32(Month)).ToString();
                DataTable SaleFactor_Dt = DBExecuteCommand.DbInstance.Pr_Select_TotalFinalAmount_AllUsers_InMonth(PackNumber, Year, Month, Number_OfDay_InMonth);
                if (SaleFactor_Dt == null)
                    return null;
                // Items keep the row order returned by the procedure, since nothing here sorts
                // them; an empty table gives an empty array, not null.
                Classes.ChartItems[] ReportResult = new Classes.ChartItems[SaleFactor_Dt.Rows.Count];
                for (int index = 0; index < SaleFactor_Dt.Rows.Count; index++)
                {
                    Classes.ChartItems c = new Classes.ChartItems();
                    // The column names must match the procedure's result set exactly; a missing
                    // column throws and the method returns null.
                    c.LegendName = SaleFactor_Dt.Rows[index]["Username"].ToString();
                    c.Value = SaleFactor_Dt.Rows[index]["FinalAmount"].ToString();
                    ReportResult[index] = c;
                }
                return ReportResult;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Select_TotalFinalAmount_Users_InMonth",
                    "WebService_AdminReporter", "0", "");
                return null;
            }

        }



        /// <summary>
        /// Unlike the month variants, no day count is computed and Year, Month and Day go to the
        /// procedure as strings without parsing, so malformed input is not rejected here.
        /// </summary>
        [WebMethod]
        public Classes.ChartItems[] Select_TotalFinalAmount_Users_InDay(string PackNumber, string Year, string Month, string Day)
        {
            try
            {
                DataTable SaleFactor_Dt = DBExecuteCommand.DbInstance.Pr_Select_TotalFinalAmount_AllUsers_InDay(PackNumber, Year, Month, Day);
                if (SaleFactor_Dt == null)
                    return null;
                Classes.ChartItems[] ReportResult = new Classes.ChartItems[SaleFactor_Dt.Rows.Count];
                for (int index = 0; index < SaleFactor_Dt.Rows.Count; index++)
                {
                    Classes.ChartItems c = new Classes.ChartItems();
                    c.LegendName = SaleFactor_Dt.Rows[index]["Username"].ToString();
                    c.Value = SaleFactor_Dt.Rows[index]["FinalAmount"].ToString();
                    ReportResult[index] = c;
                }
                return ReportResult;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Select_TotalFinalAmount_Users_InDay",
                    "WebService_AdminReporter", "0", "");
                return null;
            }

        }


        /// <summary>
        /// Monthly chart keyed by customer: LegendName comes from CustomerName, with the day count
        /// computed from Year and Month as in the user report.
        /// </summary>
        [WebMethod]
        public Classes.ChartItems[] Select_TotalFinalAmount_Customer_InMonth(string PackNumber, string Year, string Month)
        {
            try
            {
                string Number_OfDay_InMonth = PublicFunctions.DateFunctions.CountDay_OfMonth(Convert.ToInt32(Year), Convert.ToInt32(Month)).ToString();
                DataTable SaleFactor_Dt = DBExecuteCommand.DbInstance.Pr_Select_TotalFinalAmount_AllCustomer_InMonth(PackNumber, Year, Month, Number_OfDay_InMonth);
                if (SaleFactor_Dt == null)
                    return null;
                Classes.ChartItems[] ReportResult = new Classes.ChartItems[SaleFactor_Dt.Rows.Count];
                for (int index = 0; index < SaleFactor_Dt.Rows.Count; index++)
                {
                    Classes.ChartItems c = new Classes.ChartItems();
                    c.LegendName = SaleFactor_Dt.Rows[index]["CustomerName"].ToString();
                    c.Value = SaleFactor_Dt.Rows[index]["FinalAmount"].ToString();
                    ReportResult[index] = c;
                }
                return ReportResult;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Select_TotalFinalAmount_Customer_InMonth",
                    "WebService_AdminReporter", "0", "");
                return null;
            }

        }



        /// <summary>
        /// Daily chart keyed by customer, with the date strings passed through unparsed.
        /// </summary>
        [WebMethod]
        public Classes.ChartItems[] Select_TotalFinalAmount_Customer_InDay(string PackNumber, string Year, string Month, string Day)
        {
            try
            {
                DataTable SaleFactor_Dt = DBExecuteCommand.DbInstance.Pr_Select_TotalFinalAmount_AllCustomer_InDay(PackNumber, Year, Month, Day);
                if (SaleFactor_Dt == null)
                    return null;
                Classes.ChartItems[] ReportResult = new Classes.ChartItems[SaleFactor_Dt.Rows.Count];
                for (int index = 0; index < SaleFactor_Dt.Rows.Count; index++)
                {
                    Classes.ChartItems c = new Classes.ChartItems();
                    c.LegendName = SaleFactor_Dt.Rows[index]["CustomerName"].ToString();
                    c.Value = SaleFactor_Dt.Rows[index]["FinalAmount"].ToString();
                    ReportResult[index] = c;
                }
                return ReportResult;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Select_TotalFinalAmount_Customer_InDay",
                    "WebService_AdminReporter", "0", "");
                return null;
            }

        }


        /// <summary>
        /// Monthly chart keyed by product name. Its steps match the customer and user versions, so
        /// a change to the mapping pattern must be repeated in each copy.
        /// </summary>
        [WebMethod]
        public Classes.ChartItems[] Select_TotalFinalAmount_Product_InMonth(string PackNumber, string Year, string Month)
        {
            try
            {
                string Number_OfDay_InMonth = PublicFunctions.DateFunctions.CountDay_OfMonth(Convert.ToInt32(Year), Convert.ToInt32(Month)).ToString();
                DataTable SaleFactor_Dt = DBExecuteCommand.DbInstance.Pr_Select_TotalFinalAmount_AllProduct_InMonth(PackNumber, Year, Month, Number_OfDay_InMonth);
                if (SaleFactor_Dt == null)
                    return null;
                Classes.ChartItems[] ReportResult = new Classes.ChartItems[SaleFactor_Dt.Rows.Count];
                for (int index = 0; index < SaleFactor_Dt.Rows.Count; index++)
                {
                    Classes.ChartItems c = new Classes.ChartItems();
                    c.LegendName = SaleFactor_Dt.Rows[index]["ProductName"].ToString();
                    c.Value = SaleFactor_Dt.Rows[index]["FinalAmount"].ToString();
                    ReportResult[index] = c;
                }
                return ReportResult;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Select_TotalFinalAmount_Product_InMonth",
                    "WebService_AdminReporter", "0", "");
                return null;
            }

        }



        /// <summary>
        /// Daily chart keyed by ProductName; an empty result gives an empty array and a null table
        /// gives null.
        /// </summary>
        [WebMethod]
        public Classes.ChartItems[] Select_TotalFinalAmount_Product_InDay(string PackNumber, string Year, string Month, string Day)
        {
            try
            {
                DataTable SaleFactor_Dt = DBExecuteCommand.DbInstance.Pr_Select_TotalFinalAmount_AllProduct_InDay(PackNumber, Year, Month, Day);
                if (SaleFactor_Dt == null)
                    return null;
                Classes.ChartItems[] ReportResult = new Classes.ChartItems[SaleFactor_Dt.Rows.Count];
                for (int index = 0; index < SaleFactor_Dt.Rows.Count; index++)
                {
                    Classes.ChartItems c = new Classes.ChartItems();
                    c.LegendName = SaleFactor_Dt.Rows[index]["ProductName"].ToString();
                    c.Value = SaleFactor_Dt.Rows[index]["FinalAmount"].ToString();
                    ReportResult[index] = c;
                }
                return ReportResult;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Select_TotalFinalAmount_Product_InDay",
                    "WebService_AdminReporter", "0", "");
                return null;
            }

        }


        /// <summary>
        /// Monthly chart keyed by the GroupName column, using the same day-count step before the
        /// procedure call.
        /// </summary>
        [WebMethod]
        public Classes.ChartItems[] Select_TotalFinalAmount_GroupProduct_InMonth(string PackNumber, string Year, string Month)
        {
            try
            {
                string Number_OfDay_InMonth = PublicFunctions.DateFunctions.CountDay_OfMonth(Convert.ToInt32(Year), Convert.ToInt32(Month)).ToString();
                DataTable SaleFactor_Dt = DBExecuteCommand.DbInstance.Pr_Select_TotalFinalAmount_AllGroupProduct_InMonth(PackNumber, Year, Month, Number_OfDay_InMonth);
                if (SaleFactor_Dt == null)
                    return null;
                Classes.ChartItems[] ReportResult = new Classes.ChartItems[SaleFactor_Dt.Rows.Count];
                for (int index = 0; index < SaleFactor_Dt.Rows.Count; index++)
                {
                    Classes.ChartItems c = new Classes.ChartItems();
                    c.LegendName = SaleFactor_Dt.Rows[index]["GroupName"].ToString();
                    c.Value = SaleFactor_Dt.Rows[index]["FinalAmount"].ToString();
                    ReportResult[index] = c;
                }
                return ReportResult;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Select_TotalFinalAmount_GroupProduct_InMonth",
                    "WebService_AdminReporter", "0", "");
                return null;
            }

        }


        /// <summary>
        /// Daily chart keyed by GroupName, the last of the per-dimension report pairs; it logs and
        /// returns null on any exception like the others.
        /// </summary>
        [WebMethod]
        public Classes.ChartItems[] Select_TotalFinalAmount_GroupProduct_InDay(string PackNumber, string Year, string Month, string Day)
        {
            try
            {
                DataTable SaleFactor_Dt = DBExecuteCommand.DbInstance.Pr_Select_TotalFinalAmount_AllGroupProduct_InDay(PackNumber, Year, Month, Day);
                if (SaleFactor_Dt == null)
                    return null;
                Classes.ChartItems[] ReportResult = new Classes.ChartItems[SaleFactor_Dt.Rows.Count];
                for (int index = 0; index < SaleFactor_Dt.Rows.Count; index++)
                {
                    Classes.ChartItems c = new Classes.ChartItems();
                    c.LegendName = SaleFactor_Dt.Rows[index]["GroupName"].ToString();
                    c.Value = SaleFactor_Dt.Rows[index]["FinalAmount"].ToString();
                    ReportResult[index] = c;
                }
                return ReportResult;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Select_TotalFinalAmount_GroupProduct_InDay",
                    "WebService_AdminReporter", "0", "");
                return null;
            }

        }


    }
}
