/*
 * Wraps the database calls for shift and balance reports, driver totals, person codes, person
 * groups and prefixes, address groups, customers and favourite items. Most methods call Command_SP
 * with a stored procedure name, add typed parameters to the shared SqlCmd, and then run it through
 * FillMethod to get a DataTable or Execute to get a success flag. Insert and update methods read
 * an output parameter after Execute and return it as text, or "0" when Execute fails. Report
 * methods and a few others set the shared Parameters.RunScript_Type before Command_SP and put it
 * back to None after the run. Two methods build their own connection and command and log their
 * errors, while the delete and plain select methods send SQL text to Run_Query or Run_NoOut_Query.
 */
using System;
using LorveVik;
using DataAccess;
using System.Data;
using System.Data.SqlClient;
using DataAccess.DataProviders;
using PublicFunctions;

namespace BusinessLogic
{
    public partial class DBFunctions : DataBase
    {
        #region "گزارشات"

        /// <summary>
        /// Runs the sale report for a time window and a range of factor numbers and returns its
        /// rows. The shift flag and both dates are passed through unchanged.
        /// </summary>
        public DataTable Pr_Select_SaleUser2Report(bool Shift, DateTime StartDateTime, DateTime EndDateTime, string FromFactorNumber, string ToFactorNumber)
        {
            // RunScript_Type is forced to None before the food court check. The value used here
            // then depends only on Parameters.OpenFormsForFoodCourt and never on what an earlier
            // caller left behind.
            Parameters.RunScript_Type = (int)RunScriptType.None;
            if (Parameters.OpenFormsForFoodCourt == true)
                Parameters.RunScript_Type = (int)RunScriptType.FoodCourt_EndDay_SellFactors;

            // Every method here calls Command_SP before touching SqlCmd.Parameters. Keep that
            // order when adding a parameter.
            Command_SP("Pr_Select_SaleUser2Report");

            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
            // From and ToFactorNumber arrive as strings but are sent as BigInt. The string is
            // converted when the command runs, so "1050" goes as 1050, while "abc" fails at that
            // point and not here.
            SqlCmd.Parameters.AddWithValue("@FromFactorNumber", FromFactorNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ToFactorNumber", ToFactorNumber).SqlDbType = SqlDbType.BigInt;

            DataTable dt = FillMethod();
            // RunScript_Type is reset after the fill. Methods in this class that never set it,
            // such as Pr_Select_PersonCodes, then do not run with the food court value.
            Parameters.RunScript_Type = (int)RunScriptType.None;
            return dt;
        }

        /// <summary>
        /// Uses the same pattern as the sale report but filters by user and user group instead of
        /// factor numbers. UserId and UserGroupId are strings converted to BigInt when the command
        /// runs.
        /// </summary>
        public DataTable Pr_Select_SellBilanReport(bool Shift, DateTime StartDateTime, DateTime EndDateTime, string UserId, string UserGroupId)
        {
            Parameters.RunScript_Type = (int)RunScriptType.None;
            if (Parameters.OpenFormsForFoodCourt == true)
                Parameters.RunScript_Type = (int)RunScriptType.FoodCourt_EndDay_SellFactors;

            Command_SP("Pr_Select_SellBilanReport");

            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserGroupId", UserGroupId).SqlDbType = SqlDbType.BigInt;

            DataTable dt = FillMethod();
            Parameters.RunScript_Type = (int)RunScriptType.None;
            return dt;
        }

        /// <summary>
        /// This is one of five Billan total-report wrappers, for product groups, order prepayments,
        /// box, bank and person amounts. They share one parameter list and the same RunScript_Type
        /// switch and differ only in the procedure they name, so a change to the filter has to be
        /// repeated in each.
        /// </summary>
        public DataTable Pr_Select_Billan_TotalReport_SellProductGroup(bool Shift, DateTime StartDateTime, DateTime EndDateTime, string UserId, string UserGroupId)
        {
            Parameters.RunScript_Type = (int)RunScriptType.None;
            if (Parameters.OpenFormsForFoodCourt == true)
                Parameters.RunScript_Type = (int)RunScriptType.FoodCourt_EndDay_SellFactors;

            Command_SP("Pr_Select_Billan_TotalReport_SellProductGroup");

            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserGroupId", UserGroupId).SqlDbType = SqlDbType.BigInt;

            DataTable dt = FillMethod();
            Parameters.RunScript_Type = (int)RunScriptType.None;
            return dt;
        }
        /// <summary>
        /// Same filter and RunScript_Type handling as the other Billan total reports, run against
        /// the order prepayment procedure.
        /// </summary>
        public DataTable Pr_Select_Billan_TotalReport_OrderPrepayment(bool Shift, DateTime StartDateTime, DateTime EndDateTime, string UserId, string UserGroupId)
        {
            Parameters.RunScript_Type = (int)RunScriptType.None;
            if (Parameters.OpenFormsForFoodCourt == true)
                Parameters.RunScript_Type = (int)RunScriptType.FoodCourt_EndDay_SellFactors;

            Command_SP("Pr_Select_Billan_TotalReport_OrderPrepayment");

            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserGroupId", UserGroupId).SqlDbType = SqlDbType.BigInt;

            DataTable dt = FillMethod();
            Parameters.RunScript_Type = (int)RunScriptType.None;
            return dt;
        }

        /// <summary>
        /// Same filter and RunScript_Type handling as the other Billan total reports, run against
        /// the box amounts procedure.
        /// </summary>
        public DataTable Pr_Select_Billan_TotalReport_BoxAmounts(bool Shift, DateTime StartDateTime, DateTime EndDateTime, string UserId, string UserGroupId)
        {
            Parameters.RunScript_Type = (int)RunScriptType.None;
            if (Parameters.OpenFormsForFoodCourt == true)
                Parameters.RunScript_Type = (int)RunScriptType.FoodCourt_EndDay_SellFactors;

            Command_SP("Pr_Select_Billan_TotalReport_BoxAmounts");

            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserGroupId", UserGroupId).SqlDbType = SqlDbType.BigInt;

            DataTable dt = FillMethod();
            Parameters.RunScript_Type = (int)RunScriptType.None;
            return dt;
        }
        /// <summary>
        /// Same filter and RunScript_Type handling as the other Billan total reports, run against
        /// the bank amounts procedure.
        /// </summary>
        public DataTable Pr_Select_Billan_TotalReport_BankAmounts(bool Shift, DateTime StartDateTime, DateTime EndDateTime, string UserId, string UserGroupId)
        {
            Parameters.RunScript_Type = (int)RunScriptType.None;
            if (Parameters.OpenFormsForFoodCourt == true)
                Parameters.RunScript_Type = (int)RunScriptType.FoodCourt_EndDay_SellFactors;

            Command_SP("Pr_Select_Billan_TotalReport_BankAmounts");

            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserGroupId", UserGroupId).SqlDbType = SqlDbType.BigInt;

            DataTable dt = FillMethod();
            Parameters.RunScript_Type = (int)RunScriptType.None;
            return dt;
        }

        /// <summary>
        /// Same filter and RunScript_Type handling as the other Billan total reports, run against
        /// the person amounts procedure.
        /// </summary>
        public DataTable Pr_Select_Billan_TotalReport_PersonAmounts(bool Shift, DateTime StartDateTime, DateTime EndDateTime, string UserId, string UserGroupId)
        {
            Parameters.RunScript_Type = (int)RunScriptType.None;
            if (Parameters.OpenFormsForFoodCourt == true)
                Parameters.RunScript_Type = (int)RunScriptType.FoodCourt_EndDay_SellFactors;

            Command_SP("Pr_Select_Billan_TotalReport_PersonAmounts");

            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserGroupId", UserGroupId).SqlDbType = SqlDbType.BigInt;

            DataTable dt = FillMethod();
            Parameters.RunScript_Type = (int)RunScriptType.None;
            return dt;
        }

        /// <summary>
        /// Takes only the shift flag and the date range, with no user or user group filter, unlike
        /// the other Billan reports. The same food court switch and reset to None still apply.
        /// </summary>
        public DataTable Pr_Select_OnlineScale_Report_ForBillan(bool Shift, DateTime StartDateTime, DateTime EndDateTime)
        {
            Parameters.RunScript_Type = (int)RunScriptType.None;
            if (Parameters.OpenFormsForFoodCourt == true)
                Parameters.RunScript_Type = (int)RunScriptType.FoodCourt_EndDay_SellFactors;

            Command_SP("Pr_Select_OnlineScale_Report_ForBillan");

            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;

            DataTable dt = FillMethod();
            Parameters.RunScript_Type = (int)RunScriptType.None;
            return dt;
        }
        #endregion

        #region "حساب راننده"
        /// <summary>
        /// Reads one driver's total using its own connection and command. The local SqlCmd declared
        /// below hides the class member of the same name, so nothing here touches the command that
        /// Command_SP prepares. It returns the TotalAmount text, or null after a logged error.
        /// </summary>
        public string Pr_Get_Driver_TotalAmounts(string DriverId, bool OpenFormsForFoodCourt)
        {
            // The caller's OpenFormsForFoodCourt argument, not Parameters.OpenFormsForFoodCourt,
            // chooses between the food court groups connection string and the normal one.
            SqlConnection SqlConn = new SqlConnection(OpenFormsForFoodCourt == true ? Create_FoodCourt_Groups_ConnectionString() : CreateConnectionString());
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = SqlConn;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Get_Driver_TotalAmounts";
                // DriverId is sent as NVarChar, unlike the BigInt ids elsewhere in this class, so
                // it reaches the procedure as text without numeric conversion.
                SqlCmd.Parameters.AddWithValue("@DriverId", DriverId).SqlDbType = SqlDbType.NVarChar;

                // create data adapter
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = SqlCmd;
                // SqlDataAdapter.Fill opens the closed connection itself and closes it again when
                // done, so no explicit Open is needed.
                da.Fill(dt);
                // Only the first row is read, and with no rows the result stays "0". A DBNull
                // TotalAmount becomes an empty string through ToString, not "0". A result without
                // a TotalAmount column throws and ends in the catch.
                string RetValue = "0";
                if (dt == null || dt.Rows.Count == 0)
                    RetValue = "0";
                else
                    RetValue = dt.Rows[0]["TotalAmount"].ToString();
                return RetValue;
            }

            catch (Exception ee)
            {
                // Logs the message under the procedure name and returns null. Callers therefore
                // see three kinds of result: an amount, "0" for no row, and null for failure.
                Application_Log.Write_To_LogFile(ee.Message, "Pr_Get_Driver_TotalAmounts", "", "0", "");
                return null;
            }
            finally
            {
                // Runs on success and failure alike. Closing a connection that Fill has already
                // closed does nothing.
                SqlConn.Close();
            }
        }
        #endregion

        #region "کدشخص"
        /// <summary>
        /// Deletes one person code record through the stored procedure and returns Execute's
        /// success flag. The acting UserId is sent along with the record Id, both converted to
        /// BigInt.
        /// </summary>
        public bool Pr_Delete_PersonCodes(string Id, string UserId)
        {
            Command_SP("Pr_Delete_PersonCodes");

            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        /// <summary>
        /// Takes no filter and returns every row the procedure yields. RunScript_Type is neither
        /// set nor reset here.
        /// </summary>
        public DataTable Pr_Select_PersonCodes()
        {
            Command_SP("Pr_Select_PersonCodes");
            return FillMethod();
        }
        #endregion

        #region "گروه بندی اشخاص"

        /// <summary>
        /// Builds a SELECT over PersonGroups and appends Where verbatim after one space, so the
        /// caller supplies the whole clause including its keyword. For example, "WHERE Id=3" gives
        /// "SELECT * FROM PersonGroups WHERE Id=3". A null or empty Where reads the whole table.
        /// </summary>
        public DataTable Select_PersonGroups( string Where)
        {
            string SQL = "SELECT * FROM PersonGroups";
            if (!string.IsNullOrEmpty(Where))
                SQL = SQL + " " + Where;
            return Run_Query(SQL, false);
        }
        #endregion

        #region "پسوند اشخاص"
        /// <summary>
        /// Unlike the report methods, the caller passes the RunScript_Type to use. It is set before
        /// Command_SP and put back to None once the rows are read.
        /// </summary>
        public DataTable Pr_Select_PersonPrefixs(int RunScript_Type, string Title)
        {
            Parameters.RunScript_Type = RunScript_Type;
            Command_SP("Pr_Select_PersonPrefixs");
            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;

            DataTable dt = FillMethod();
            Parameters.RunScript_Type = (int)RunScriptType.None;
            return dt;
        }
        #endregion

        #region "Post_Data-کد شخص"
        /// <summary>
        /// Inserts or updates a person code range. StartPersonCode and EndPersonCode are strings
        /// converted to Int when the command runs, so non-numeric text or a value beyond the Int
        /// range fails there.
        /// </summary>
        public string Pr_InsUp_PersonCodes(string Id, string Title, string StartPersonCode, string EndPersonCode, string Comment, string UserId)
        {
            Command_SP("Pr_InsUp_PersonCodes");

            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@StartPersonCode", StartPersonCode).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@EndPersonCode", EndPersonCode).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;

            // The output parameter is seeded with 0, so AddWithValue infers Int for it. The name
            // @ResId differs from the @RetId used by the other insert and update methods here, and
            // it must match the procedure's own parameter name.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            // The output is read only after Execute has run, and on failure "0" is returned
            // without reading it. A DBNull output turns into an empty string.
            if (Execute() == true)
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }
        #endregion

        #region "Post_Data-گروه بندی اشخاص"
        public string Pr_InsUp_PersonGroup(string Id, string GroupName, string Comment)
        {
            Command_SP("Pr_InsUp_PersonGroup");

            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@GroupName", GroupName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;

            SqlCmd.Parameters.AddWithValue("@RetId", 0).Direction = ParameterDirection.Output;

            if (Execute() == true)
                return SqlCmd.Parameters["@RetId"].Value.ToString();
            else
                return "0";
        }
        #endregion

        #region "Post_Data-پسوند اشخاص"
        public string Pr_InsUp_PersonPrefixs(string Id, string Title)
        {
            Command_SP("Pr_InsUp_PersonPrefixs");

            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;

            SqlCmd.Parameters.AddWithValue("@RetId", 0).Direction = ParameterDirection.Output;

            if (Execute() == true)
                return SqlCmd.Parameters["@RetId"].Value.ToString();
            else
                return "0";
        }

        #endregion

        #region "بررسی وجود گروه بندی در شخص"
        /// <summary>
        /// Returns the rows the procedure finds referring to GroupId. Delete_PersonGroups does not
        /// call this itself, so any reference check has to happen before the delete is requested.
        /// </summary>
        public DataTable Pr_Select_PersonGroupId_Refrences(string GroupId)
        {
            Command_SP("Pr_Select_PersonGroupId_Refrences");

            SqlCmd.Parameters.AddWithValue("@GroupId", GroupId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        #endregion

        #region "بررسی وجود پسوند در شخص"
        /// <summary>
        /// Code is sent as Int, so non-numeric text or a value outside the Int range fails
        /// conversion when the command runs.
        /// </summary>
        public DataTable Pr_Select_PersonPrefixId_Refrences(string Code)
        {
            Command_SP("Pr_Select_PersonPrefixId_Refrences");

            SqlCmd.Parameters.AddWithValue("@Code", Code).SqlDbType = SqlDbType.Int;
            return FillMethod();
        }
        #endregion

        #region "حذف گروه بندی اشخاص"
        /// <summary>
        /// GroupId is parsed to long before the DELETE text is built, so only a number reaches the
        /// SQL. "15" becomes "Delete From PersonGroups Where Id=15", and " 15 " parses the same way
        /// because surrounding whitespace is allowed. Null, empty or "15a" returns false without
        /// calling the database.
        /// </summary>
        public bool Delete_PersonGroups(string GroupId)
        {
            long Id;
            if (!long.TryParse(GroupId, out Id))
                return false;
            string SQL = "Delete From PersonGroups Where Id=" + Id;
            return Run_NoOut_Query(SQL, false);
        }

        #endregion

        #region "حذف پسوند اشخاص"
        /// <summary>
        /// Uses the same parse-then-delete guard as Delete_PersonGroups but against PersonPrefixs.
        /// The argument keeps the name GroupId even though it holds a prefix id.
        /// </summary>
        public bool Delete_PersonPrefixs(string GroupId)
        {
            long Id;
            if (!long.TryParse(GroupId, out Id))
                return false;
            string SQL = "Delete From PersonPrefixs Where Id=" + Id;
            return Run_NoOut_Query(SQL, false);
        }

        #endregion

        #region "واکشی شناسه شخص جدید"
        /// <summary>
        /// Passes PersonGroupId, converted to BigInt, and returns whatever rows the procedure
        /// produces for the next person id.
        /// </summary>
        public DataTable Pr_Select_NextPersonId(string PersonGroupId)
        {
            Command_SP("Pr_Select_NextPersonId");

            SqlCmd.Parameters.AddWithValue("@PersonGroupId", PersonGroupId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        #endregion

        #region "گروه بندی آدرس"
        /// <summary>
        /// Search is passed as NVarChar text, and how it filters the address groups is decided
        /// inside the procedure.
        /// </summary>
        public DataTable Pr_Select_AddressGroups(string Search)
        {
            Command_SP("Pr_Select_AddressGroups");

            SqlCmd.Parameters.AddWithValue("@Search", Search).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }
        #endregion

        #region "ثبت گروه بندی آدرس"
        public string Pr_InsUp_AddressGroup(string Id, string GroupName, string Amount)
        {
            Command_SP("Pr_InsUp_AddressGroup");

            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@GroupName", GroupName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Amount", Amount).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@RetId", 0).Direction = ParameterDirection.Output;

            if (Execute() == true)
                return SqlCmd.Parameters["@RetId"].Value.ToString();
            else
                return "0";
        }
        #endregion

        #region "حذف گروه بندی آدرس"
        /// <summary>
        /// Uses the same guarded delete as Delete_PersonGroups, applied to AddressGroups. Input
        /// that is not a long returns false without a query.
        /// </summary>
        public bool Delete_AddressGroups(string GroupId)
        {
            long Id;
            if (!long.TryParse(GroupId, out Id))
                return false;
            string SQL = "Delete From AddressGroups Where Id=" + Id;
            return Run_NoOut_Query(SQL, false);
        }

        #endregion

        #region "واکشی اطلاعات گیرنده غذا"
        /// <summary>
        /// Reads every row and column of the table named in the query, with no filter and no
        /// parameters.
        /// </summary>
        public DataTable Select_BradetoInfo()
        {
            string SQL = "SELECT * FROM dbo.simplyTouch";
            return Run_Query(SQL, false);
        }
        #endregion

        #region "اشخاص"

        public string Pr_InsUp_Customer(DP_CustomerItems CustomerItem)
        {
            #region "Main"

            Command_SP("Pr_InsUp_Customer");

            SqlCmd.Parameters.AddWithValue("@t_customerID", CustomerItem.T_customerID).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@t_salut", CustomerItem.T_salut).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@t_name", CustomerItem.T_name).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@t_surname", CustomerItem.T_surname).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@t_company", CustomerItem.T_company).SqlDbType = SqlDbType.NVarChar;

            SqlCmd.Parameters.AddWithValue("@t_add1", CustomerItem.T_add1).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@t_add2", CustomerItem.T_add2).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@t_add3", CustomerItem.T_add3).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@t_city", CustomerItem.T_city).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@t_postcode", CustomerItem.T_postcode).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@t_region", CustomerItem.T_region).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@t_country", CustomerItem.T_country).SqlDbType = SqlDbType.NVarChar;

            SqlCmd.Parameters.AddWithValue("@t_phone", CustomerItem.T_phone).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@t_fax", CustomerItem.T_fax).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@t_mobile", CustomerItem.T_mobile).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@t_email", CustomerItem.T_email).SqlDbType = SqlDbType.NVarChar;

            // The second address block mirrors the first, field for field, and its parameters end
            // in _1.
            SqlCmd.Parameters.AddWithValue("@t_add1_1", CustomerItem.T_add1_1).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@t_add2_1", CustomerItem.T_add2_1).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@t_add3_1", CustomerItem.T_add3_1).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@t_city_1", CustomerItem.T_city_1).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@t_postcode_1", CustomerItem.T_postcode_1).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@t_region_1", CustomerItem.T_region_1).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@t_country_1", CustomerItem.T_country_1).SqlDbType = SqlDbType.NVarChar;

            SqlCmd.Parameters.AddWithValue("@t_default", CustomerItem.T_default).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@t_account", CustomerItem.T_account).SqlDbType = SqlDbType.Int;
            // T_date and MarriageDate go as DateTime, while Birthdate goes as NVarChar text, so
            // the two kinds of date follow different conversion rules.
            SqlCmd.Parameters.AddWithValue("@t_date", CustomerItem.T_date).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@t_show", CustomerItem.T_show).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Birthdate", CustomerItem.Birthdate).SqlDbType = SqlDbType.NVarChar;

            SqlCmd.Parameters.AddWithValue("@PersonGroupId", CustomerItem.PersonGroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@AddressGroupId", CustomerItem.AddressGroupId).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@FirstAmount", CustomerItem.FirstAmount).SqlDbType = SqlDbType.BigInt;
            // FirstStatus is TinyInt, so only values from 0 to 255 convert.
            SqlCmd.Parameters.AddWithValue("@FirstStatus", CustomerItem.FirstStatus).SqlDbType = SqlDbType.TinyInt;
            SqlCmd.Parameters.AddWithValue("@CustomerNumber", CustomerItem.CustomerNumber).SqlDbType = SqlDbType.NVarChar;


            // The percentages here and for the salesman go as Float, while the matching amounts go
            // as BigInt.
            SqlCmd.Parameters.AddWithValue("@DiscountPrecent", CustomerItem.DiscountPrecent).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@DiscountAmount", CustomerItem.DiscountAmount).SqlDbType = SqlDbType.BigInt;



            SqlCmd.Parameters.AddWithValue("@Salesman", CustomerItem.Salesman).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@SalesmanId", CustomerItem.SalesmanId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SalesmanPrecent", CustomerItem.SalesmanPrecent).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@SalesmanAmount", CustomerItem.SalesmanAmount).SqlDbType = SqlDbType.BigInt;


            SqlCmd.Parameters.AddWithValue("@MarriageDate", CustomerItem.MarriageDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@LevelId", CustomerItem.LevelId).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@UserId", CustomerItem.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FieldOfActivityId", CustomerItem.FieldOfActivityId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@CustomerOldId", CustomerItem.CustomerOldId).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@SellFactorSMS", CustomerItem.SellFactorSMS).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@TransactionSMS", CustomerItem.TransactionSMS).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@TypePerson", CustomerItem.TypePerson).SqlDbType = SqlDbType.Int;

            SqlCmd.Parameters.AddWithValue("@RetId", 0).Direction = ParameterDirection.Output;
            #endregion
            if (Execute() == true)
                return SqlCmd.Parameters["@RetId"].Value.ToString();
            else
                return "0";
        }

        #region "ثبت شماره کارت غذا"
        /// <summary>
        /// Registers a customer from a shorter form together with PackNumber, reusing
        /// DP_CustomerItems. The caller's RunScript_Type is set first and reset to None before
        /// returning, whether Execute succeeds or not.
        /// </summary>
        public string Pr_InsUp_Customer_FromFastPerson(int RunScript_Type, DP_CustomerItems CustomerItem, string PackNumber)
        {
            Parameters.RunScript_Type = RunScript_Type;
            #region "Main"

            Command_SP("Pr_InsUp_Customer_FromFastPerson");

            SqlCmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
            
            SqlCmd.Parameters.AddWithValue("@CustomerId", CustomerItem.T_customerID).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@CustomerNumber", CustomerItem.CustomerNumber).SqlDbType = SqlDbType.NVarChar;
            // Several parameter names differ from the properties they read: @Sex takes T_salut,
            // @FullName takes T_surname only, and @Address takes T_country. A caller must fill
            // those properties, not T_name or T_add1.
            SqlCmd.Parameters.AddWithValue("@Sex", CustomerItem.T_salut).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FullName", CustomerItem.T_surname).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Mobile", CustomerItem.T_mobile).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@BirthDate", CustomerItem.Birthdate).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Address", CustomerItem.T_country).SqlDbType = SqlDbType.NVarChar;

            SqlCmd.Parameters.AddWithValue("@UserId", CustomerItem.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@RetId", 0).Direction = ParameterDirection.Output;
            #endregion

            // The default of "0" means a failed Execute returns "0" and still reaches the
            // RunScript_Type reset below.
            string RetVal = "0";
            if (Execute() == true)
                RetVal = SqlCmd.Parameters["@RetId"].Value.ToString();

            Parameters.RunScript_Type = (int)RunScriptType.None;
            return RetVal;                        
        }
        #endregion

        #region "بررسی تکراری بودن مشخصات شخص"
        /// <summary>
        /// Sends the person's id, names, phone and mobile to the duplicate check. It returns the
        /// four output values joined with no separator, or "" when Execute fails. For example,
        /// outputs 0, 1, 0 and 0 give "0100", and a DBNull output adds nothing.
        /// </summary>
        public string Pr_Check_InsUp_Person(string Id, string FName, string LName, string Phone, string Mobile)
        {
            Command_SP("Pr_Check_InsUp_Person");

            SqlCmd.Parameters.AddWithValue("@t_customerID", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@t_name", FName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@t_surname", LName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@t_phone", Phone).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@t_mobile", Mobile).SqlDbType = SqlDbType.NVarChar;

            // Each output is seeded with 0, so AddWithValue types it as Int.
            SqlCmd.Parameters.AddWithValue("@RetFName", 0).Direction = ParameterDirection.Output;
            SqlCmd.Parameters.AddWithValue("@RetLName", 0).Direction = ParameterDirection.Output;
            SqlCmd.Parameters.AddWithValue("@RetPhone", 0).Direction = ParameterDirection.Output;
            SqlCmd.Parameters.AddWithValue("@RetMobile", 0).Direction = ParameterDirection.Output;

            if (Execute() == true)
                return SqlCmd.Parameters["@RetFName"].Value.ToString() +
                    SqlCmd.Parameters["@RetLName"].Value.ToString() +
                    SqlCmd.Parameters["@RetPhone"].Value.ToString() +
                    SqlCmd.Parameters["@RetMobile"].Value.ToString();
            else
                return "";
        }
        #endregion


        #region "واکشی کالاهای مورد علاقه شخص"
        /// <summary>
        /// Reads PersonFavoriteItems for one person using its own connection and command. On an
        /// error it logs and returns null; otherwise it returns the rows, which may be none.
        /// </summary>
        public DataTable Select_FavoriteItems(string PersonId, int RunScript_Type)
        {
            string DataConnection = CreateConnectionString();
            // Only FoodCourt_Main_Server_Not_Exists_Menus switches to the food court main
            // connection, and any other value keeps the default one. The argument is compared
            // here; Parameters.RunScript_Type is neither read nor changed.
            if (RunScript_Type== (int)RunScriptType.FoodCourt_Main_Server_Not_Exists_Menus)
                DataConnection = Create_FoodCourt_Main_ConnectionString();

            SqlConnection SqlConn = new SqlConnection(DataConnection);
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = SqlConn;
                SqlCmd.CommandType = CommandType.Text;
                SqlCmd.CommandText = "SELECT * FROM PersonFavoriteItems WHERE PersonId=@PersonId";
                // PersonId travels as a parameter, which AddWithValue types as NVarChar from the
                // string, and is not concatenated into the SQL text.
                SqlCmd.Parameters.AddWithValue("@PersonId", PersonId);
                
                
                // create data adapter
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = SqlCmd;
                da.Fill(dt);
                return dt;
            }

            catch (Exception ee)
            {
                Application_Log.Write_To_LogFile(ee.Message, "Select_FavoriteItems", "", "0", "");
                return null;
            }
            finally
            {
                // Closes the connection on both paths. When Fill has already closed the connection
                // it opened, this call does nothing.
                SqlConn.Close();
            }
        }
        #endregion

        #endregion
    }
}
