/*
 * Reads and writes user settings, company info, kiosk configuration, saved invoices ("factors"),
 * product lookups, program dates, invoice-numbering rules, POS device settings and KalaBArg
 * product lists in SQL Server, mostly through stored procedures. Some methods build their own
 * SqlConnection and SqlCommand, catch every exception, log it with the procedure name through
 * Application_Log, and return null, "0" or false. The rest rely on the class's inherited helpers:
 * Command_SP sets up the shared SqlCmd, parameters are added to it, and then FillMethod or Execute
 * runs it. Inline statements go through Run_Query and Run_NoOut_Query. Numeric ids arrive as
 * strings and are converted by SqlClient at execution time through the SqlDbType set on each
 * parameter.
 */
using LorveVik;
using DataAccess;
using DataAccess.DataProviders;
using System;
using System.Data;
using System.Data.SqlClient;

namespace BusinessLogic
{
    public partial class DBFunctions : DataBase
    {
        #region TempFactorReports

        /// <summary>
        /// Returns the rows the stored procedure gives for one user, or null when anything in the
        /// try block throws, so callers must check for null before reading rows.
        /// </summary>
        public DataTable Pr_Select_TempFactorReports_ByUserId(string UserId)
        {
            // Each call creates its own connection, so this method shares no command state with
            // the helper-based methods below.
            SqlConnection catSqlConn = new SqlConnection(CreateConnectionString());
            SqlCommand catSqlCmd = new SqlCommand();

            try
            {
                catSqlCmd.Connection = catSqlConn;
                catSqlCmd.CommandType = CommandType.StoredProcedure;
                catSqlCmd.CommandText = "Pr_Select_TempFactorReports_ByUserId";

                // The string is passed as is and SqlClient converts it to bigint when the command
                // runs; a value such as "abc" fails that conversion inside the try block and ends
                // in the logged null result.
                catSqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;

                DataTable dataTable = new DataTable();
                SqlDataAdapter dataAdapter = new SqlDataAdapter();
                dataAdapter.SelectCommand = catSqlCmd;
                // SqlDataAdapter.Fill opens a closed connection itself and closes it again
                // afterwards, which is why no explicit Open appears here; the Close in finally
                // still runs on both the success and the failure path.
                dataAdapter.Fill(dataTable);

                return dataTable;

            }
            catch (Exception ex)
            {
                // The procedure name is logged so the failing call can be found in the log file;
                // only the exception message is written, not the parameter values.
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_TempFactorReports_ByUserId", "", "0", "");
                return null;
            }
            finally { catSqlConn.Close(); }

        }
        #endregion
        #region UserSetting
        /// <summary>
        /// Same self-contained pattern as the temp-factor report query: the user's setting rows
        /// come back as a DataTable, or null after a logged exception.
        /// </summary>
        public DataTable Pr_Select_UserSettingOptions(string UserId)
        {
            SqlConnection catSqlConn = new SqlConnection(CreateConnectionString());
            SqlCommand catSqlCmd = new SqlCommand();

            try
            {
                catSqlCmd.Connection = catSqlConn;
                catSqlCmd.CommandType = CommandType.StoredProcedure;
                catSqlCmd.CommandText = "Pr_Select_UserSettingOptions";

                catSqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;

                DataTable dataTable = new DataTable();
                SqlDataAdapter dataAdapter = new SqlDataAdapter();
                dataAdapter.SelectCommand = catSqlCmd;
                dataAdapter.Fill(dataTable);

                return dataTable;

            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_UserSettingOptions", "", "0", "");
                return null;
            }
            finally { catSqlConn.Close(); }

        }

        /// <summary>
        /// Uses the inherited helpers instead of a local connection: Command_SP names the procedure
        /// on the shared SqlCmd, the parameter is added to that same command, and FillMethod
        /// produces the table, so the three steps must keep this order.
        /// </summary>
        public DataTable Pr_Select_UserId_TempFactorSettings(string UserId)
        {
            Command_SP("Pr_Select_UserId_TempFactorSettings");

            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;

            return FillMethod();
        }
        /// <summary>
        /// Removes every settings row of one user and returns the helper's success flag, or false
        /// when the id is not a whole number.
        /// </summary>
        public bool Delete_UserSettingOptions(string UserId)
        {
            long userIdValue;
            // Parsing to long first means only a formatted number is concatenated into the
            // statement; for example "42" yields "DELETE FROM dbo.UserSettingOptions WHERE
            // UserId=42", while "" or "x" returns false without any database call.
            if (!long.TryParse(UserId, out userIdValue)) return false;
            string Qry = "DELETE FROM dbo.UserSettingOptions WHERE UserId=" + userIdValue;
            return Run_NoOut_Query(Qry, false);
        }
        /// <summary>
        /// Same parse-then-delete pattern as the method above, applied to the TempFactorSettings
        /// table; a non-numeric id returns false and nothing is deleted.
        /// </summary>
        public bool Delete_UserSettingOptionsTempFactorSettings(string UserId)
        {
            long userIdValue;
            if (!long.TryParse(UserId, out userIdValue)) return false;
            string Qry = "DELETE FROM dbo.TempFactorSettings WHERE UserId=" + userIdValue;
            return Run_NoOut_Query(Qry, false);
        }
        #endregion


        #region CompanyInfo
        /// <summary>
        /// Returns the whole rounding-settings table unfiltered; any choice among its rows is left
        /// to the caller.
        /// </summary>
        public DataTable Select_FactorAmount_RoundSetting()
        {
            string Qry = "SELECT * FROM dbo.FactorAmount_RoundSetting";
            return Run_Query(Qry, false);
        }

        /// <summary>
        /// Reads the software master information through the procedure
        /// Pr_Select_SoftwareMasterInfo, returning null after a logged exception.
        /// </summary>
        public DataTable Select_CompanyInfo()
        {
            // The global Parameters.OpenFormsForFoodCourt flag picks the database: when true the
            // food-court groups connection string is used, otherwise the normal one, so the same
            // call can read company info from two different databases.
            SqlConnection catSqlConn = new SqlConnection(Parameters.OpenFormsForFoodCourt ? Create_FoodCourt_Groups_ConnectionString() : CreateConnectionString());
            SqlCommand catSqlCmd = new SqlCommand();

            try
            {
                catSqlCmd.Connection = catSqlConn;
                catSqlCmd.CommandType = CommandType.StoredProcedure;
                catSqlCmd.CommandText = "Pr_Select_SoftwareMasterInfo";

                DataTable dataTable = new DataTable();
                SqlDataAdapter dataAdapter = new SqlDataAdapter();
                dataAdapter.SelectCommand = catSqlCmd;
                dataAdapter.Fill(dataTable);

                return dataTable;

            }
            catch (Exception ex)
            {
                // The log entry names the procedure rather than this method, which differs in
                // name.
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_SoftwareMasterInfo", "", "0", "");
                return null;
            }
            finally { catSqlConn.Close(); }
        }
        #endregion

        #region Kiosk
        public DataTable Pr_Select_KioskFactorSettings(string Login_SystemId, string Kiosk_Id)
        {
            Command_SP("Pr_Select_KioskFactorSettings");

            SqlCmd.Parameters.AddWithValue("@System_Id", Login_SystemId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Kiosk_Id", Kiosk_Id).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        public string Pr_Ins_KioskFactorSettings(KioskFactorSettings Item, string UserId)
        {
            Command_SP("Pr_Ins_KioskFactorSettings");

            SqlCmd.Parameters.AddWithValue("@Id", Item.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@HeaderBackColor", Item.HeaderBackColor).SqlDbType = SqlDbType.Int;
            // Property and parameter names do not match one to one: PanelMenuBackColor is sent as
            // @BackColor, and further down TypeKiosk goes to @Type_Kiosk, UserLog to @UserLogin_Id
            // and ProductId to @Prouduct_Id.
            SqlCmd.Parameters.AddWithValue("@BackColor", Item.PanelMenuBackColor).SqlDbType = SqlDbType.Int;

            SqlCmd.Parameters.AddWithValue("@ShowFlashInTop", Item.ShowFlashInTop).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ShowPictureInBottomLeft", Item.ShowPictureInBottomLeft).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ShowItemDiscount", Item.ShowItemDiscount).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ItemCountInRow", Item.ItemCountInRow).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@CheckItemRemainCount", Item.CheckItemRemainCount).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ItemDistanceOfLeftRight", Item.ItemDistanceOfLeftRight).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ItemDistanceOfTopBottom", Item.ItemDistanceOfTopBottom).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Comment", Item.Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ShowSelectFactorType", Item.ShowSelectFactorType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ShowSelectTable", Item.ShowSelectTable).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ShowSelectPeopleCount", Item.ShowSelectPeopleCount).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@VerifyPersonAfterSaveType", Item.VerifyPersonAfterSaveType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@TitleKiosk", Item.TitleKiosk).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Type_Kiosk", Item.TypeKiosk).SqlDbType = SqlDbType.Int;
            // System_Id is typed NVarChar here, while the select method above sends the system id
            // as BigInt.
            SqlCmd.Parameters.AddWithValue("@System_Id", Item.System_Id).SqlDbType = SqlDbType.NVarChar;

            SqlCmd.Parameters.AddWithValue("@PayType", Item.PayType).SqlDbType = SqlDbType.VarChar;
            SqlCmd.Parameters.AddWithValue("@AutoShow", Item.AutoShow).SqlDbType = SqlDbType.Int;

            SqlCmd.Parameters.AddWithValue("@UserLogin_Id", Item.UserLog).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@TitleForm", Item.TitleForm).SqlDbType = SqlDbType.NVarChar;

            SqlCmd.Parameters.AddWithValue("@Prouduct_Id", Item.ProductId).SqlDbType = SqlDbType.BigInt;
            // TinyInt only holds 0 to 255, so an IdentificationTime outside that range cannot be
            // sent to this parameter.
            SqlCmd.Parameters.AddWithValue("@IdentificationTime", Item.IdentificationTime).SqlDbType = SqlDbType.TinyInt;

            // AddWithValue with 0 infers an int parameter; marking it Output lets the procedure
            // write the saved row's id back into it.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            // The output value is read only after a successful Execute; if the procedure leaves it
            // NULL, DBNull.ToString() gives an empty string rather than "0".
            if (Execute()) return SqlCmd.Parameters["@ResId"].Value.ToString();
            return "0";
        }

        public string Pr_InsUp_Kiosk_Items(string Id, string KioskId, string ItemId, string ItemText, bool PrintFactor)
        {
            Command_SP("Pr_InsUp_Kiosk_Items");

            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@KioskId", KioskId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ItemId", ItemId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ItemText", ItemText).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PrintFactor", PrintFactor).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@Res", 0).Direction = ParameterDirection.Output;
            if (Execute()) return SqlCmd.Parameters["@Res"].Value.ToString();
            return "0";
        }
        public DataTable Pr_Select_Kiosk_Items(string KioskId)
        {
            Command_SP("Pr_Select_Kiosk_Items");

            SqlCmd.Parameters.AddWithValue("@Kiosk_Id", KioskId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        /// <summary>
        /// Same kiosk id input as the method above but a different procedure and parameter name;
        /// the rows returned are whatever that procedure selects.
        /// </summary>
        public DataTable Pr_Select_KioskItems(string KioskId)
        {
            Command_SP("Pr_Select_KioskItems");

            SqlCmd.Parameters.AddWithValue("@KioskId", KioskId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        /// <summary>
        /// Clears a kiosk's item rows through the procedure; a caller that rebuilds the list would
        /// call this before re-adding rows with Pr_InsUp_Kiosk_Items.
        /// </summary>
        public bool Pr_Delete_Kiosk_Items(string KioskId)
        {
            Command_SP("Pr_Delete_Kiosk_Items");

            SqlCmd.Parameters.AddWithValue("@Kiosk_Id", KioskId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        #endregion

        public string Pr_InsUp_Factor_AfterSaveItems(DP_Factor DP_Items, bool OpenFormsForFoodCourt)
        {
            // True selects the food-court groups database and false the normal one, so the invoice
            // is written to whichever database the caller names.
            SqlConnection catSqlConn = new SqlConnection(OpenFormsForFoodCourt ? Create_FoodCourt_Groups_ConnectionString() : CreateConnectionString());
            SqlCommand catSqlCmd = new SqlCommand();
            try
            {
                catSqlCmd.Connection = catSqlConn;
                catSqlCmd.CommandType = CommandType.StoredProcedure;
                catSqlCmd.CommandText = "Pr_InsUp_Factor_AfterSaveItems";
                // The timeout is raised to 300 seconds from the SqlCommand default of 30, giving
                // this procedure up to five minutes before the call fails with a logged "0".
                catSqlCmd.CommandTimeout = 300;

                catSqlCmd.Parameters.AddWithValue("@Id", DP_Items.Id).SqlDbType = SqlDbType.BigInt;
                catSqlCmd.Parameters.AddWithValue("@CustomerId", DP_Items.CustomerId).SqlDbType = SqlDbType.BigInt;
                catSqlCmd.Parameters.AddWithValue("@CustomerName", DP_Items.CustomerName).SqlDbType = SqlDbType.NVarChar;
                catSqlCmd.Parameters.AddWithValue("@UserId", DP_Items.UserId).SqlDbType = SqlDbType.BigInt;
                catSqlCmd.Parameters.AddWithValue("@SystemId", DP_Items.SystemId).SqlDbType = SqlDbType.BigInt;
                catSqlCmd.Parameters.AddWithValue("@UserName", DP_Items.UserName).SqlDbType = SqlDbType.NVarChar;
                catSqlCmd.Parameters.AddWithValue("@SoldTo1", DP_Items.SoldTo1).SqlDbType = SqlDbType.NVarChar;
                catSqlCmd.Parameters.AddWithValue("@SoldTo2", DP_Items.SoldTo2).SqlDbType = SqlDbType.NVarChar;
                catSqlCmd.Parameters.AddWithValue("@SoldTo3", DP_Items.SoldTo3).SqlDbType = SqlDbType.NVarChar;
                catSqlCmd.Parameters.AddWithValue("@DeliverTo1", DP_Items.DeliverTo1).SqlDbType = SqlDbType.NVarChar;
                catSqlCmd.Parameters.AddWithValue("@DeliverTo2", DP_Items.DeliverTo2).SqlDbType = SqlDbType.NVarChar;
                catSqlCmd.Parameters.AddWithValue("@DeliverTo3", DP_Items.DeliverTo3).SqlDbType = SqlDbType.NVarChar;
                catSqlCmd.Parameters.AddWithValue("@TableNumber", DP_Items.TableNumber).SqlDbType = SqlDbType.NVarChar;
                catSqlCmd.Parameters.AddWithValue("@PaymentMethod", DP_Items.PaymentMethod).SqlDbType = SqlDbType.NVarChar;
                // Types are mixed deliberately per column: percentages mostly go as Float, most
                // money amounts as BigInt, and a few amounts such as Tax_Amount and
                // RoundDiscountAmount as Decimal, so a new field must use the type the procedure
                // declares.
                catSqlCmd.Parameters.AddWithValue("@Gst", DP_Items.Gst).SqlDbType = SqlDbType.Float;
                catSqlCmd.Parameters.AddWithValue("@Discount", DP_Items.Discount).SqlDbType = SqlDbType.BigInt;
                catSqlCmd.Parameters.AddWithValue("@FinalAmount", DP_Items.FinalAmount).SqlDbType = SqlDbType.BigInt;
                catSqlCmd.Parameters.AddWithValue("@PayAmount", DP_Items.PayAmount).SqlDbType = SqlDbType.BigInt;
                catSqlCmd.Parameters.AddWithValue("@ChangeAmount", DP_Items.Change).SqlDbType = SqlDbType.BigInt;
                // Date is sent from the client; SetServerDate further down is a separate bit flag
                // passed alongside it for the procedure to act on.
                catSqlCmd.Parameters.AddWithValue("@Date", DP_Items.Date).SqlDbType = SqlDbType.DateTime;
                catSqlCmd.Parameters.AddWithValue("@IsPrinted", DP_Items.IsPrinted).SqlDbType = SqlDbType.Int;
                catSqlCmd.Parameters.AddWithValue("@FromMobile", DP_Items.FromMobile).SqlDbType = SqlDbType.Int;
                catSqlCmd.Parameters.AddWithValue("@Show", DP_Items.Show).SqlDbType = SqlDbType.Int;
                catSqlCmd.Parameters.AddWithValue("@PeykId", DP_Items.PeykId).SqlDbType = SqlDbType.BigInt;
                catSqlCmd.Parameters.AddWithValue("@NumberPepole", DP_Items.NumberPepole).SqlDbType = SqlDbType.Int;
                catSqlCmd.Parameters.AddWithValue("@TaxAmount", DP_Items.TaxAmount).SqlDbType = SqlDbType.BigInt;
                catSqlCmd.Parameters.AddWithValue("@Tax_Amount", DP_Items.Tax_Amount).SqlDbType = SqlDbType.Decimal;
                catSqlCmd.Parameters.AddWithValue("@TaxPrecent", DP_Items.TaxPrecent).SqlDbType = SqlDbType.Decimal;
                catSqlCmd.Parameters.AddWithValue("@DriverAmount", DP_Items.DriverAmount).SqlDbType = SqlDbType.BigInt;
                catSqlCmd.Parameters.AddWithValue("@SalesmanId", DP_Items.SalesmanId).SqlDbType = SqlDbType.BigInt;
                catSqlCmd.Parameters.AddWithValue("@SalesmanPrecent", DP_Items.SalesmanPrecent).SqlDbType = SqlDbType.Float;
                catSqlCmd.Parameters.AddWithValue("@SalesmanAmount", DP_Items.SalesmanAmount).SqlDbType = SqlDbType.BigInt;
                catSqlCmd.Parameters.AddWithValue("@DiscountPrecent", DP_Items.DiscountPrecent).SqlDbType = SqlDbType.Float;
                catSqlCmd.Parameters.AddWithValue("@DiscountAmount", DP_Items.DiscountAmount).SqlDbType = SqlDbType.BigInt;
                catSqlCmd.Parameters.AddWithValue("@ServicePrecent", DP_Items.ServicePrecent).SqlDbType = SqlDbType.Float;
                catSqlCmd.Parameters.AddWithValue("@ServiceAmount", DP_Items.ServiceAmount).SqlDbType = SqlDbType.BigInt;
                catSqlCmd.Parameters.AddWithValue("@FactorType", DP_Items.FactorType).SqlDbType = SqlDbType.Int;
                catSqlCmd.Parameters.AddWithValue("@CustomerDiscountPrecent", DP_Items.CustomerDiscountPrecent).SqlDbType = SqlDbType.Float;
                catSqlCmd.Parameters.AddWithValue("@CustomerDiscountAmount", DP_Items.CustomerDiscountAmount).SqlDbType = SqlDbType.BigInt;
                catSqlCmd.Parameters.AddWithValue("@CustomerSalesmanAmount", DP_Items.CustomerSalesmanAmount).SqlDbType = SqlDbType.BigInt;
                catSqlCmd.Parameters.AddWithValue("@CustomerSalesmanPrecent", DP_Items.CustomerSalesmanPrecent).SqlDbType = SqlDbType.Float;
                catSqlCmd.Parameters.AddWithValue("@FactorSalesmanAmount", DP_Items.FactorSalesmanAmount).SqlDbType = SqlDbType.BigInt;
                catSqlCmd.Parameters.AddWithValue("@TotalSalesmanAmount", DP_Items.TotalSalesmanAmount).SqlDbType = SqlDbType.BigInt;
                catSqlCmd.Parameters.AddWithValue("@TempFactorId", DP_Items.TempFactorId).SqlDbType = SqlDbType.Int;
                catSqlCmd.Parameters.AddWithValue("@SetServerDate", DP_Items.SetServerDate).SqlDbType = SqlDbType.Bit;
                catSqlCmd.Parameters.AddWithValue("@DiscountPrecentForItems", DP_Items.DiscountPrecentForItems).SqlDbType = SqlDbType.Decimal;
                catSqlCmd.Parameters.AddWithValue("@TotalServiceAmount", DP_Items.TotalServiceAmount).SqlDbType = SqlDbType.Decimal;
                catSqlCmd.Parameters.AddWithValue("@RoundDiscountAmount", DP_Items.RoundDiscountAmount).SqlDbType = SqlDbType.Decimal;
                catSqlCmd.Parameters.AddWithValue("@PersonId_InCentral", DP_Items.PersonId_InCentral).SqlDbType = SqlDbType.BigInt;
                catSqlCmd.Parameters.AddWithValue("@ReagentId", DP_Items.ReagentId).SqlDbType = SqlDbType.BigInt;
                catSqlCmd.Parameters.AddWithValue("@ReagentName", DP_Items.ReagentName).SqlDbType = SqlDbType.NVarChar;
                catSqlCmd.Parameters.AddWithValue("@PosResult", DP_Items.PosResult).SqlDbType = SqlDbType.NVarChar;
                catSqlCmd.Parameters.AddWithValue("@FoodCourt_GroupId", DP_Items.FoodCourt_GroupId).SqlDbType = SqlDbType.BigInt;
                catSqlCmd.Parameters.AddWithValue("@OfferId", DP_Items.OfferId).SqlDbType = SqlDbType.BigInt;
                catSqlCmd.Parameters.AddWithValue("@OfferType", DP_Items.OfferType).SqlDbType = SqlDbType.BigInt;
                catSqlCmd.Parameters.AddWithValue("@OfferValue", DP_Items.OfferValue).SqlDbType = SqlDbType.BigInt;
                // The output parameter receives the id of the saved invoice; the value is only
                // meaningful after ExecuteNonQuery completes.
                catSqlCmd.Parameters.AddWithValue("@RetId", 0).Direction = ParameterDirection.Output;

                // Unlike the DataAdapter methods, ExecuteNonQuery needs an open connection, so
                // Open must come before it; the finally block closes it on every path.
                catSqlConn.Open();
                catSqlCmd.ExecuteNonQuery();

                // If the procedure returns NULL in @RetId, the result is an empty string, not "0",
                // so callers checking for "0" alone will not catch that case.
                return catSqlCmd.Parameters["@RetId"].Value.ToString();
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_Factor_AfterSaveItems", "", "0", "");
                // Any failure, including a timeout or a parameter conversion error, produces "0",
                // the same value the other insert methods here use for failure.
                return "0";
            }
            finally { catSqlConn.Close(); }
        }

        /// <summary>
        /// Records one invoice item that failed to save, together with the error message, and
        /// returns true on success or false after a logged exception. Numeric values arrive as
        /// strings and are converted per parameter type when the command runs.
        /// </summary>
        public bool Pr_Ins_ErrorInSave_Items(string ErrorMessage, int ItemType, string FactorId, string ProductId,
            string ProductName, string Count, string OnePrice, string FinalPrice, string DiscountPrecent, string SalesmanPrecent, string SalesmanAmount, string ItemComment)
        {
            // A parameter whose value is C# null is treated by SqlClient as not supplied, so
            // replacing a null comment with an empty string makes @ItemComment always carry a
            // value.
            if (ItemComment == null) ItemComment = "";
            SqlConnection catSqlConn = new SqlConnection(CreateConnectionString());
            SqlCommand catSqlCmd = new SqlCommand();
            try
            {
                catSqlCmd.Connection = catSqlConn;
                catSqlCmd.CommandType = CommandType.StoredProcedure;
                catSqlCmd.CommandText = "Pr_Ins_ErrorInSave_Items";

                catSqlCmd.Parameters.AddWithValue("@ErrorMessage", ErrorMessage).SqlDbType = SqlDbType.NVarChar;
                catSqlCmd.Parameters.AddWithValue("@ItemType", ItemType).SqlDbType = SqlDbType.Int;
                catSqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
                catSqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
                catSqlCmd.Parameters.AddWithValue("@ProductName", ProductName).SqlDbType = SqlDbType.NVarChar;
                // A string such as "2.5" converts to Float at execution; a string that does not
                // parse throws inside the try and turns the result into false.
                catSqlCmd.Parameters.AddWithValue("@Count", Count).SqlDbType = SqlDbType.Float;
                catSqlCmd.Parameters.AddWithValue("@OnePrice", OnePrice).SqlDbType = SqlDbType.Decimal;
                catSqlCmd.Parameters.AddWithValue("@FinalPrice", FinalPrice).SqlDbType = SqlDbType.Decimal;
                catSqlCmd.Parameters.AddWithValue("@DiscountPrecent", DiscountPrecent).SqlDbType = SqlDbType.Float;
                catSqlCmd.Parameters.AddWithValue("@SalesmanPrecent", SalesmanPrecent).SqlDbType = SqlDbType.Float;
                catSqlCmd.Parameters.AddWithValue("@SalesmanAmount", SalesmanAmount).SqlDbType = SqlDbType.Decimal;
                catSqlCmd.Parameters.AddWithValue("@ItemComment", ItemComment).SqlDbType = SqlDbType.NVarChar;

                catSqlConn.Open();
                catSqlCmd.ExecuteNonQuery();

                // Reaching this line only means the procedure ran without an exception; whether it
                // inserted a row is not checked.
                return true;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_ErrorInSave_Items", "", "0", "");
                return false;
            }
            finally { catSqlConn.Close(); }
        }
        public string Pr_Select_GetLastFactor_For_ScaleSaba(string WorkStationIp, string WorkStaionNumber)
        {
            Command_SP("Pr_Select_GetLastFactor_For_ScaleSaba");

            SqlCmd.Parameters.AddWithValue("@WorkStationIp", WorkStationIp).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@WorkStaionNumber", WorkStaionNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Res", 0).Direction = ParameterDirection.Output;

            if (Execute()) return SqlCmd.Parameters["@Res"].Value.ToString();
            return "0";
        }

        #region Product
        /// <summary>
        /// Where is appended after one space, so the caller supplies the whole clause including its
        /// keyword; for example "WHERE Id=5" gives "SELECT * FROM dbo.products WHERE Id=5", while
        /// null or "" returns the entire table.
        /// </summary>
        public DataTable Select_AllProductInfo(string Where)
        {
            string Qry = "SELECT * FROM dbo.products";
            if (!String.IsNullOrEmpty(Where)) Qry += " " + Where;
            return Run_Query(Qry, false);
        }
        /// <summary>
        /// Loads the editable data of one product through the procedure, converting ProductId to
        /// bigint when FillMethod runs.
        /// </summary>
        public DataTable Pr_Select_ProductInfo_ForEdit(string ProductId)
        {
            Command_SP("Pr_Select_ProductInfo_ForEdit");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        /// <summary>
        /// Same appended-clause pattern as Select_AllProductInfo, over the popup category table.
        /// </summary>
        public DataTable Select_PopupCategory(string Where)
        {
            string Qry = "SELECT * FROM dbo.popupsCategory";
            if (!String.IsNullOrEmpty(Where)) Qry += " " + Where;
            return Run_Query(Qry, false);
        }
        /// <summary>
        /// Same appended-clause pattern, over the popup subcategory table.
        /// </summary>
        public DataTable Select_PopupSubCategory(string Where)
        {
            string Qry = "SELECT * FROM dbo.popupsSubCategory";
            if (!String.IsNullOrEmpty(Where)) Qry += " " + Where;
            return Run_Query(Qry, false);
        }
        /// <summary>
        /// Same appended-clause pattern, over the productCustom table.
        /// </summary>
        public DataTable Select_ProductCustom(string Where)
        {
            string Qry = "SELECT * FROM dbo.productCustom";
            if (!String.IsNullOrEmpty(Where)) Qry += " " + Where;
            return Run_Query(Qry, false);
        }
        #endregion

        #region Programdate
        /// <summary>
        /// Returns every ProgramDates row with no filter or order.
        /// </summary>
        public DataTable Select_ProgramDates()
        {
            string Qry = "Select * From ProgramDates";
            return Run_Query(Qry, false);
        }
        /// <summary>
        /// Both dates are sent as NVarChar text, so their format is whatever the caller produces
        /// and must match what the procedure and the rows read by Select_ProgramDates expect.
        /// </summary>
        public bool Pr_InsUp_ProgramDate(string LastRunDate, string ActiveDate)
        {
            Command_SP("Pr_InsUp_ProgramDate");
            SqlCmd.Parameters.AddWithValue("@LastRunDate", LastRunDate).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ActiveDate", ActiveDate).SqlDbType = SqlDbType.NVarChar;
            return Execute();
        }
        /// <summary>
        /// Updates only the last-run date text through the procedure and returns Execute's result.
        /// </summary>
        public bool Pr_ChangeLastRun(string LastRunDate)
        {
            Command_SP("Pr_ChangeLastRun");
            SqlCmd.Parameters.AddWithValue("@LastRunDate", LastRunDate).SqlDbType = SqlDbType.NVarChar;
            return Execute();
        }
        /// <summary>
        /// Parameters are named, so the procedure matches them by name even though the argument
        /// order here is ActiveDate first.
        /// </summary>
        public bool Pr_ChangeActiveDate(string ActiveDate, string LastRunDate)
        {
            Command_SP("Pr_ChangeActiveDate");
            SqlCmd.Parameters.AddWithValue("@ActiveDate", ActiveDate).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@LastRunDate", LastRunDate).SqlDbType = SqlDbType.NVarChar;
            return Execute();
        }
        #endregion

        #region FactorNumberSettings
        /// <summary>
        /// Returns the numbering rows for one user together with the shared rows stored under
        /// UserId 0, or null when the id is not a whole number.
        /// </summary>
        public DataTable Select_FactorNumberSettings(string UserId)
        {
            long userIdValue;
            if (!long.TryParse(UserId, out userIdValue)) return null;
            // Sorting by UserId descending puts the user's own row before the UserId 0 row; for
            // "7" the rows with UserId 7 come first, then those with 0, so a caller that reads the
            // first row gets the user-specific setting when one exists.
            string Qry = "SELECT * FROM dbo.FactorNumberSettings WHERE (UserId=" + userIdValue + " OR UserId=0) ORDER BY UserId DESC";
            return Run_Query(Qry, false);
        }
        /// <summary>
        /// Deletes only rows of the parsed user id; the UserId 0 rows that
        /// Select_FactorNumberSettings also reads are removed only when "0" itself is passed.
        /// </summary>
        public bool Remove_FactorNumberSettings_ByUserId(string UserId)
        {
            long userIdValue;
            if (!long.TryParse(UserId, out userIdValue)) return false;
            string Qry = "DELETE FROM dbo.FactorNumberSettings WHERE UserId=" + userIdValue;
            return Run_NoOut_Query(Qry, false);
        }
        public bool Pr_Ins_FactorSetting(string Id, string FactorNumberResetType, string StartFactortNumber, string UserId)
        {
            Command_SP("Pr_Ins_FactorSetting");

            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorNumberResetType", FactorNumberResetType).SqlDbType = SqlDbType.Int;
            // SaveDate is taken from the client machine's local clock at call time, not from the
            // database server.
            SqlCmd.Parameters.AddWithValue("@SaveDate", DateTime.Now).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@StartFactortNumber", StartFactortNumber).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        #endregion

        #region Pos
        /// <summary>
        /// Inserts or updates one POS device configuration and returns Execute's result. Port
        /// speed, system id and bank id are converted to bigint at execution, while port number and
        /// terminal fields stay text.
        /// </summary>
        public bool Pr_InsUp_PosSetting(string Id, int UseDevice, string ConnectType, string PortName, string PortSpeed,
            string PortNumber, string SystemId, string BankId, string PosSerial, string PayanehNumber, string CustomerCode, bool ChangeMoney, bool KalaBarg)
        {
            Command_SP("Pr_InsUp_PosSetting");

            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UseDevice", UseDevice).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ConnectType", ConnectType).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PortName", PortName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PortSpeed", PortSpeed).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PortNumber", PortNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SystemId", SystemId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@BankId", BankId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PosSerial", PosSerial).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PayanehNumber", PayanehNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CustomerCode", CustomerCode).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ChangeMoney", ChangeMoney).SqlDbType = SqlDbType.Bit;
            // The KalaBarg argument is sent under the parameter name @KalaBargStuts.
            SqlCmd.Parameters.AddWithValue("@KalaBargStuts", KalaBarg).SqlDbType = SqlDbType.Bit;
            return Execute();
        }
        #endregion

        #region KalaBArg
        /// <summary>
        /// Adds one product to the KalaBArg list and returns "1" or "0" as text based on Execute's
        /// result.
        /// </summary>
        public string Pr_Ins_KalaBArgProducts(string ProductId)
        {
            Command_SP("Pr_Ins_KalaBArgProducts");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            // The saving user comes from the global Parameters.UserId rather than from an
            // argument, so it reflects whoever is set there at call time.
            SqlCmd.Parameters.AddWithValue("@SaveUserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;

            if (Execute()) return "1";
            return "0";
        }
        /// <summary>
        /// Returns the KalaBArg product list through the procedure; the name passed to Command_SP
        /// starts with a lowercase "select".
        /// </summary>
        public DataTable Pr_Select_KalaBArgProducts()
        {
            Command_SP("Pr_select_KalaBArgProducts");
            DataTable Dt = FillMethod();
            return Dt;
        }
        /// <summary>
        /// Takes no argument, so the procedure decides which KalaBArg rows it removes; Execute's
        /// result is returned.
        /// </summary>
        public bool Pr_Delete_KalaBArgProducts()
        {
            Command_SP("Pr_Delete_KalaBArgProducts");
            return Execute();
        }
        #endregion
    }
}
