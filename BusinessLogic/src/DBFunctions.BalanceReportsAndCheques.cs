/*
 * Wraps SQL Server stored procedures for balance reports, online scale settings, bank boxes,
 * cheques and their statuses, products queued for scales, shops and the web, negative stock, and
 * year-closing checks. Most methods use the same sequence on the inherited command. Command_SP
 * names the procedure, typed parameters are added to SqlCmd, and then FillMethod returns a
 * DataTable or Execute reports success. The insert-or-update and permission-check methods read a
 * @ResId output parameter after a successful Execute and return it as text, or "0" on failure.
 * Three methods build their own connection and command instead; they log any exception and return
 * null.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DataAccess.DataProviders;
using LorveVik;

namespace BusinessLogic
{
    public partial class DBFunctions : DataAccess.DataBase
    {

        #region BalanceReport

        /// <summary>
        /// Fetches order items for the balance report. While the stored procedure runs, the shared
        /// RunScript_Type is switched to the food-court end-of-day mode if food-court forms are
        /// enabled. The string ids are sent as Int and BigInt, so Type, UserId and GroupId must
        /// hold numeric text or the command fails when it executes.
        /// </summary>
        public DataTable Pr_Select_BillanReport_OrderItems(string Type, bool Shift, DateTime StartDateTime, DateTime EndDateTime, string UserId, string GroupId)
        {
            // Starts from None so a mode left over from an earlier call is not reused when
            // food-court forms are off.
            DataAccess.Parameters.RunScript_Type = (int)DataAccess.RunScriptType.None;
            if (DataAccess.Parameters.OpenFormsForFoodCourt)
                DataAccess.Parameters.RunScript_Type = (int)DataAccess.RunScriptType.FoodCourt_EndDay_SellFactors;

            // Command_SP must run before the parameters are added, because they are attached to
            // the SqlCmd it prepares.
            Command_SP("Pr_Select_BillanReport_OrderItems");
            SqlCmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserGroupId", GroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
            DataTable Dt_Items = FillMethod();

            // Puts the global mode back to None after the fill, so later commands that read
            // RunScript_Type do not run in food-court mode.
            DataAccess.Parameters.RunScript_Type = (int)DataAccess.RunScriptType.None;
            return Dt_Items;
        }

        #endregion

        #region OnlineScaleSetting

        /// <summary>
        /// Returns the stored online scale settings with no filter parameters.
        /// </summary>
        public DataTable Pr_Select_OnlineScaleSettings()
        {
            Command_SP("Pr_Select_OnlineScaleSettings");

            return FillMethod();
        }

        /// <summary>
        /// Saves one online scale setting through a single procedure that inserts or updates. The
        /// id, SystemId and UserId strings are sent as BigInt, so they must hold numeric text. The
        /// connection fields SqlInstance, DBName, Username and Password are passed through as
        /// NVarChar without change.
        /// </summary>
        public string Pr_InsUp_OnlineScaleSetting(string Id, int ScaleType, string BarcodeStartWith, string SqlInstance, string DBName, string Username, string Password, bool PrintPayFactor, int DeleteFactorAfterDays, string SystemId, bool Status, int AutoSendProduct, int ProductPriceSource, bool ChangeMoneyUnit, string SystemIP, string UserId, int CheckPriceWithBradeto, int AutoSellFactor, bool SendFinalAmount)
        {
            Command_SP("Pr_InsUp_OnlineScaleSetting");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ScaleType", ScaleType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@BarcodeStartWith", BarcodeStartWith).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SqlInstance", SqlInstance).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@DBName", DBName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Username", Username).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Password", Password).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PrintPayFactor", PrintPayFactor).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@DeleteFactorAfterDays", DeleteFactorAfterDays).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@SystemId", SystemId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Status", Status).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@AutoSendProduct", AutoSendProduct).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ProductPriceSource", ProductPriceSource).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ChangeMoneyUnit", ChangeMoneyUnit).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@SystemIP", SystemIP).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@CheckPriceWithBradeto", CheckPriceWithBradeto).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@AutoSellFactor", AutoSellFactor).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@SendFinalAmount", SendFinalAmount).SqlDbType = SqlDbType.Bit;
            // The output parameter is declared with 0 as its starting value, and the procedure
            // fills it with the resulting row id. The returned text is read only when Execute
            // succeeds. Otherwise "0" is returned, so callers get the same "0" whether execution
            // failed or the procedure reported 0.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else return "0";
        }

        /// <summary>
        /// Deletes a scale setting by id. Unlike the insert/update method, it takes the acting user
        /// from the global DataAccess.Parameters.UserId rather than from an argument.
        /// </summary>
        public bool Pr_Delete_OnlineScaleSettings(string Id)
        {
            Command_SP("Pr_Delete_OnlineScaleSettings");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", DataAccess.Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        #endregion

        #region

        /// <summary>
        /// Looks up users whose barcode matches the given text, which is sent as NVarChar.
        /// </summary>
        public DataTable Pr_Select_UserByBarcode(string Barcode)
        {
            Command_SP("Pr_Select_UserByBarcode");
            SqlCmd.Parameters.AddWithValue("@Barcode", Barcode).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }

        #endregion

        #region BoxBank
        /// <summary>
        /// Returns the bank/box report for one BoxBank number. Both dates are always sent.
        /// SearchDate and Shift are passed as separate bits, and the procedure decides how they
        /// limit the range.
        /// </summary>
        public DataTable Pr_Select_BoxBank_Report(int BoxBank, bool Shift, bool SearchDate, DateTime FromDate, DateTime ToDate, bool StatustFirstAmount)
        {
            Command_SP("Pr_Select_BoxBank_Report");
            SqlCmd.Parameters.AddWithValue("@BoxBank", BoxBank).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@SearchDate", SearchDate).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            // The argument StatustFirstAmount is bound to the procedure parameter named
            // @StatusFirstAccount.
            SqlCmd.Parameters.AddWithValue("@StatusFirstAccount", StatustFirstAmount).SqlDbType = SqlDbType.Bit;
            return FillMethod();
        }
        /// <summary>
        /// Lists banks filtered by name text.
        /// </summary>
        public DataTable Pr_Select_AllBanks(string BankName)
        {
            Command_SP("Pr_Select_AllBanks");
            SqlCmd.Parameters.AddWithValue("@BankName", BankName).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }
        /// <summary>
        /// Loads the banks offered on pay forms. It does not use the shared SqlCmd; it builds a
        /// local connection and command, which shadow the inherited field. The connection string is
        /// picked from the OpenFormsForFoodCourt argument, not from the global flag used in
        /// Pr_Select_BillanReport_OrderItems.
        /// </summary>
        public DataTable Pr_Select_Banks_ForPayForms(int PosDevice, bool Kalabarg, bool OpenFormsForFoodCourt)
        {

            SqlConnection ConnectToSQLServerDB = new SqlConnection(OpenFormsForFoodCourt ? Create_FoodCourt_Groups_ConnectionString() : CreateConnectionString());
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = ConnectToSQLServerDB;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Select_Banks_ForPayForms";
                SqlCmd.Parameters.AddWithValue("@PosDevice", PosDevice).SqlDbType = SqlDbType.Int;
                SqlCmd.Parameters.AddWithValue("@KalaBargStatus", Kalabarg).SqlDbType = SqlDbType.Bit;
                DataTable Dt = new DataTable();
                SqlDataAdapter Sqlda = new SqlDataAdapter();
                Sqlda.SelectCommand = SqlCmd;
                // SqlDataAdapter.Fill opens the closed connection itself, so there is no explicit
                // Open call.
                Sqlda.Fill(Dt);
                return Dt;


            }
            catch (Exception exp)
            {
                // Any failure is written to the application log under the procedure name, and null
                // is returned in place of a table. Callers must check for null before reading
                // rows.
                Application_Log.Write_To_LogFile(exp.Message, "Pr_Select_Banks_ForPayForms", "", "0", "");
                return null;
            }
            finally
            {
                // Runs on both success and failure, so the local connection is closed either way.
                ConnectToSQLServerDB.Close();
            }


        }
        #endregion
        #region FoodCourt

        /// <summary>
        /// Fetches products for the KalaBarg flow. ProductIds is passed as one NVarChar string, and
        /// FactorId must be numeric text because it is sent as BigInt.
        /// </summary>
        public DataTable Pr_Select_GetProducts_ForKalaBarg(string ProductIds, string FactorId)
        {
            Command_SP("Pr_Select_GetProducts_ForKalaBarg");
            SqlCmd.Parameters.AddWithValue("@ProductIds", ProductIds).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;

            return FillMethod();
        }

        #endregion



        #region Check

        /// <summary>
        /// Searches cheques with many filters, each forwarded as its own parameter. FromAmount and
        /// ToAmount are strings sent as BigInt, so they must hold numeric text. The three date
        /// pairs are always sent, because DateTime arguments here cannot be null.
        /// </summary>
        public DataTable Pr_Select_Checks(int Type, string BankId, string BankName, string Branch, string AccountNumber, string PersonId, string PersonName,
                        string CheckRow, string CheckNumber, string Comment, int IsFirstPeriod, string FromAmount, string ToAmount,
                        DateTime FromDate, DateTime ToDate, DateTime FromMaturityDate, DateTime ToMaturityDate, int Status, string SelectedIds, string CheckColor)
        {
            Command_SP("Pr_Select_Checks");
            SqlCmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@BankId", BankId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@BankName", BankName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Branch", Branch).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@AccountNumber", AccountNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PersonName", PersonName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CheckRow", CheckRow).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CheckNumber", CheckNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@IsFirstPeriod", IsFirstPeriod).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@FromAmount", FromAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ToAmount", ToAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@FromMaturityDate", FromMaturityDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToMaturityDate", ToMaturityDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@Status", Status).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@SelectedIds", SelectedIds).SqlDbType = SqlDbType.NVarChar;
            // The CheckColor argument is bound to the procedure parameter named @ChecksColor, and
            // it is sent as Int.
            SqlCmd.Parameters.AddWithValue("@ChecksColor", CheckColor).SqlDbType = SqlDbType.Int;
            return FillMethod();
        }

        #endregion

        #region Merge Scale

        /// <summary>
        /// Selects products to send to scales, filtered by id list, code, name and group, all
        /// passed as NVarChar text.
        /// </summary>
        public DataTable Pr_SelectProducts_ForSendScale(string ProductIds, string ProductCode, string ProductName, string ProductGroup)
        {
            Command_SP("Pr_SelectProducts_ForSendScale");
            SqlCmd.Parameters.AddWithValue("@ProductIds", ProductIds).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductCode", ProductCode).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductName", ProductName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductGroup", ProductGroup).SqlDbType = SqlDbType.NVarChar;

            return FillMethod();
        }
        #endregion

        #region Send Products To Shop
        /// <summary>
        /// Selects products to send to an online shop. Type and OnlineShopId arrive as strings but
        /// are sent as Int and BigInt, so they need numeric text.
        /// </summary>
        public DataTable Pr_SelectProducts_ForSendShop(string ProductIds, string ProductCode, string ProductName,
            string ProductGroup, int GroupType, string Type, string OnlineShopId)
        {
            Command_SP("Pr_SelectProducts_ForSendShop");
            SqlCmd.Parameters.AddWithValue("@ProductIds", ProductIds).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductCode", ProductCode).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductName", ProductName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductGroup", ProductGroup).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@GroupType", GroupType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@OnlineShopId", OnlineShopId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        /// <summary>
        /// Lists products queued for the web, filtered by group, name, code, group type and shop.
        /// GroupId and OnlineShopId must be numeric text because they are sent as BigInt.
        /// </summary>
        public DataTable Pr_Select_Products_ForSendToWeb(string GroupId, string  Name, string Code,  int GroupType, string Type,string OnlineShopId)
        {
            Command_SP("Pr_Select_Products_ForSendToWeb");
            SqlCmd.Parameters.AddWithValue("@GroupId", GroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Name", Name).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Code", Code).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@GroupType", GroupType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@OnlineShopId", OnlineShopId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }

        /// <summary>
        /// Flattens every returned ProductId into one string with a "-" after each id. For example,
        /// rows with ids 5 and 12 give "5-12-", with the trailing separator kept. A null or empty
        /// result returns "".
        /// </summary>
        public string Get_ProductIds_Of_Products_ForSendToWeb()
        {
            // Passes "0" for the group and shop ids and Type, and empty strings for Name and Code,
            // with GroupType 0. The Type string "0" is sent as Int.
            DataTable Dt_Items = Pr_Select_Products_ForSendToWeb("0", "", "", 0, "0","0");
            // The null check is needed because the fill may yield no table, and an empty table
            // also short-circuits to "".
            if (Dt_Items == null || Dt_Items.Rows.Count == 0)
                return "";
            string ProductId = "";
            foreach (DataRow Row in Dt_Items.Rows)
                ProductId += Row["ProductId"].ToString() + "-";
            return ProductId;
        }
        /// <summary>
        /// Adds one product to the web queue under a group. The id strings are sent as BigInt and
        /// Type as Int, and the result is Execute's success flag.
        /// </summary>
        public bool Pr_Ins_Products_ForSendToWeb(string GroupId, string ProductId, string Type)
        {
            Command_SP("Pr_Ins_Products_ForSendToWeb");
            SqlCmd.Parameters.AddWithValue("@GroupId", GroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.Int;

            return Execute();
        }
        /// <summary>
        /// Removes one product from a given online shop's web queue. Both ids are sent as BigInt.
        /// </summary>
        public bool Pr_Delete_Products_ForSendToWeb(string ProductId, string OnlineShopId)
        {
            Command_SP("Pr_Delete_Products_ForSendToWeb");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@OnlineShopId", OnlineShopId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        /// <summary>
        /// Changes a queued product's display order. OrderIndex is a string sent as Int, so it must
        /// be numeric text.
        /// </summary>
        public bool Pr_Update_Products_ForSendToWeb(string ProductId, string OrderIndex)
        {
            Command_SP("Pr_Update_Products_ForSendToWeb");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@OrderIndex", OrderIndex).SqlDbType = SqlDbType.Int;
            return Execute();
        }
        #endregion

        #region Check

        /// <summary>
        /// Fetches cheques due for a reminder. AddDay and the Days bit are forwarded to the
        /// procedure, which uses them to build the window.
        /// </summary>
        public DataTable Pr_Select_Check_Reminder(int Type, int AddDay, bool Days)
        {
            Command_SP("Pr_Select_Check_Reminder");
            SqlCmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@AddDay", AddDay).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Days", Days).SqlDbType = SqlDbType.Bit;
            return FillMethod();
        }

        /// <summary>
        /// Returns extra details for one cheque, selected by Type and Status codes.
        /// </summary>
        public DataTable Pr_Select_OtherInfo_Cheque(int Type, string CheckId, int Status)
        {
            Command_SP("Pr_Select_OtherInfo_Cheque");
            SqlCmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@CheckId", CheckId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Status", Status).SqlDbType = SqlDbType.Int;
            return FillMethod();
        }

        /// <summary>
        /// Runs before a cheque is saved to check its number against existing records for the given
        /// Type. Id is sent as BigInt, so it must be numeric text.
        /// </summary>
        public DataTable Pr_Check_ChequeInfo_BeforSave(string Id, int Type, string Number)
        {
            Command_SP("Pr_Check_ChequeInfo_BeforSave");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Number", Number).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }

        /// <summary>
        /// Inserts or updates a cheque from a DP_CheckItems object. The acting user comes from the
        /// global DataAccess.Parameters.UserId rather than from the object.
        /// </summary>
        public string Pr_InsUp_Check(DP_CheckItems DP_Info)
        {
            Command_SP("Pr_InsUp_Check");
            SqlCmd.Parameters.AddWithValue("@Id", DP_Info.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Type", DP_Info.Type).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@RefType", DP_Info.RefType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PersonId", DP_Info.PersonId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@BankId", DP_Info.BankId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@BankName", DP_Info.BankName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Branch", DP_Info.Branch).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@AccountNumber", DP_Info.AccountNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CheckRow", DP_Info.CheckRow).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CheckNumber", DP_Info.CheckNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Date", DP_Info.Date).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@MaturityDate", DP_Info.MaturityDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@Amount", DP_Info.Amount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", DP_Info.Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@IsFirstPeriod", DP_Info.IsFirstPeriod).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@UserId", DataAccess.Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            // It returns @ResId as text after a successful Execute and "0" on failure, following
            // the same output-parameter pattern as Pr_InsUp_OnlineScaleSetting.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else return "0";
        }

        /// <summary>
        /// Deletes a cheque by id and records the global current user as the actor.
        /// </summary>
        public bool Pr_Delete_Check(string Id)
        {
            Command_SP("Pr_Delete_Check");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", DataAccess.Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        public string Pr_Check_AllowDelete_PayReciveDocs(int DocType, string Id)
        {
            Command_SP("Pr_Check_AllowDelete_PayReciveDocs");
            SqlCmd.Parameters.AddWithValue("@DocType", DocType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else return "0";
        }

        public string Pr_AllowRemove_Pay_ReciveChecks(string CheckId, string PersonId)
        {
            Command_SP("Pr_AllowRemove_Pay_ReciveChecks");
            SqlCmd.Parameters.AddWithValue("@CheckId", CheckId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else return "0";
        }
        #endregion

        #region Cheque Status

        /// <summary>
        /// Returns the status history rows for one cheque.
        /// </summary>
        public DataTable Pr_Select_CheckStatus(string CheckId)
        {
            Command_SP("Pr_Select_CheckStatus");
            SqlCmd.Parameters.AddWithValue("@CheckId", CheckId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }

        /// <summary>
        /// Inserts or updates one status entry for a cheque, including where it is held and which
        /// bank, box or person it concerns. Status and RefType strings are sent as Int and the ids
        /// as BigInt, so all of them must be numeric text.
        /// </summary>
        public bool Pr_InsUp_CheckStatus(string Id, string CheckId, DateTime Date, string Status, string LocationId, string Comment, string BankId,
                        string BoxId, string BankBoxName, string PersonId, string RefType)
        {
            Command_SP("Pr_InsUp_CheckStatus");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@CheckId", CheckId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Date", Date).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@Status", Status).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@LocationId", LocationId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@BankId", BankId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@BoxId", BoxId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@BankBoxName", BankBoxName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@UserId", DataAccess.Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        #endregion
        #region Box
        /// <summary>
        /// Returns account rows for one box id, sent as BigInt.
        /// </summary>
        public DataTable Pr_Select_Box_Account(string BoxId)
        {
            Command_SP("Pr_Select_Box_Account");
            SqlCmd.Parameters.AddWithValue("@BoxId", BoxId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        #endregion

        #region Get Accounting
        /// <summary>
        /// Returns the opening balance report, with no parameters.
        /// </summary>
        public DataTable Pr_Select_First_BalanceReport()
        {
            Command_SP("Pr_Select_First_BalanceReport");
            return FillMethod();
        }

        /// <summary>
        /// Returns the current balance report, with no parameters.
        /// </summary>
        public DataTable Pr_Select_BalanceReport()
        {
            Command_SP("Pr_Select_BalanceReport");
            return FillMethod();
        }
        #endregion

        #region Negative Stock
        /// <summary>
        /// Lists products whose stock went negative, with both date bounds typed as nullable
        /// DateTime.
        /// </summary>
        public DataTable Pr_Select_ProductWithNegativeStock(DateTime? dtFromDate, DateTime? dtToDate)
        {
            Command_SP("Pr_Select_ProductWithNegativeStock");
            SqlCmd.Parameters.AddWithValue("@FromDate", dtFromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", dtToDate).SqlDbType = SqlDbType.DateTime;
            return FillMethod();
        }

        #endregion

        #region Close AccYear 

        /// <summary>
        /// Lists cheques whose status is still unresolved as of the given date, so they can be
        /// reviewed before the accounting year closes. Like Pr_Select_Banks_ForPayForms, it uses
        /// its own connection, here always from the default connection string. On error it logs and
        /// returns null, and the connection is closed in finally.
        /// </summary>
        public DataTable Pr_Select_Check_UnStatus_AccYear(DateTime Date)
        {
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = SqlCon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Select_Check_UnStatus_AccYear";
                SqlCmd.Parameters.AddWithValue("@Date", Date).SqlDbType = SqlDbType.DateTime;
                DataTable Dt = new DataTable();
                SqlDataAdapter Sqlda = new SqlDataAdapter();
                Sqlda.SelectCommand = SqlCmd;
                Sqlda.Fill(Dt);
                return Dt;
            }
            catch (Exception exp)
            {
                Application_Log.Write_To_LogFile(exp.Message, "Pr_Select_Check_UnStatus_AccYear", "", "0", "");
                return null;
            }
            finally
            {
                SqlCon.Close();
            }
        }

        /// <summary>
        /// Runs the pre-closing checks for the accounting year and returns a DataSet, so each
        /// result set the procedure produces becomes a separate table. It logs any exception and
        /// returns null, so callers must test for null before reading Tables.
        /// </summary>
        public DataSet Pr_Select_CheckAndControlsBeforCloseAccYear(DateTime? ToEndDate, DateTime StartAccYear)
        {
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = SqlCon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Select_CheckAndControlsBeforCloseAccYear";
                // A missing end date is sent explicitly as DBNull, so the procedure receives SQL
                // NULL for @ToEndDate.
                if (!ToEndDate.HasValue)
                    SqlCmd.Parameters.AddWithValue("@ToEndDate", DBNull.Value).SqlDbType = SqlDbType.DateTime;
                else
                    SqlCmd.Parameters.AddWithValue("@ToEndDate", ToEndDate).SqlDbType = SqlDbType.DateTime;
                SqlCmd.Parameters.AddWithValue("@StartAccYear", StartAccYear).SqlDbType = SqlDbType.DateTime;
                // The timeout is raised to 900 seconds (15 minutes) because this call may run far
                // longer than an ordinary query.
                SqlCmd.CommandTimeout = 900;
                DataSet Ds = new DataSet();
                SqlDataAdapter Sqlda = new SqlDataAdapter();
                Sqlda.SelectCommand = SqlCmd;
                Sqlda.Fill(Ds);
                return Ds;
            }
            catch (Exception exp)
            {
                Application_Log.Write_To_LogFile(exp.Message, "Pr_Select_CheckAndControlsBeforCloseAccYear", "", "0", "");
                return null;
            }
            finally
            {
                SqlCon.Close();
            }
        }
        #endregion
    }
}
