/*
 * Wraps stored procedures for row colours, support dates, product tags and their item links,
 * product units, main-form items, database version, fixed-asset references, kiosk lookups, pack
 * info and basic settings. Most wrappers follow one of two patterns. Some name the procedure with
 * Command_SP, add parameters to the inherited SqlCmd and finish with Execute or FillMethod. The
 * others build their own connection and command in a try/catch/finally that logs failures through
 * Application_Log and returns null, false, 0 or "". The state they share is Parameters: UserId is
 * sent by several writes, OpenFormsForFoodCourt picks connection strings, and RunScript_Type is
 * set and reset around one query.
 */
using LorveVik;
using DataAccess;
using DataProviders = DataAccess.DataProviders;
using System;
using System.Data;
using System.Data.SqlClient;


namespace BusinessLogic {
    public partial class DBFunctions : DataBase {
        public bool Pr_Change_ColorRows(Enumes.ColorTable TableType, long RowId, int ColorType, int RefType) {
            // Stays -1 for any enum value not matched below, and that -1 is passed to the
            // procedure unchanged.
            int TableTypeInt = -1;
            if (TableType == Enumes.ColorTable.Customers) TableTypeInt = 0;
            else if (TableType == Enumes.ColorTable.SimpleCustomerList) TableTypeInt = 1;
            else if (TableType == Enumes.ColorTable.Products) TableTypeInt = 2;
            else if (TableType == Enumes.ColorTable.SimpleProdductList) TableTypeInt = 3;
            else if (TableType == Enumes.ColorTable.Members) TableTypeInt = 4;
            else if (TableType == Enumes.ColorTable.Project) TableTypeInt = 5;
            else if (TableType == Enumes.ColorTable.Task) TableTypeInt = 6;

            // In this pattern Command_SP is called with the procedure name before any parameter is
            // added to the member SqlCmd, and Execute runs only after every parameter is in place.
            Command_SP("Pr_Change_ColorRows");
            SqlCmd.Parameters.AddWithValue("@TableType", TableTypeInt).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@RowId", RowId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ColorType", ColorType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.Int;

            return Execute();
        }

        #region support
        /// <summary>
        /// Uses its own connection and command rather than the shared SqlCmd. It returns the filled
        /// table, or null after logging an exception, so callers must tell null (failure) apart
        /// from an empty table (no rows).
        /// </summary>
        public DataTable Pr_Select_SupportDates() {
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand Sqlcmd = new SqlCommand();
            try {
                Sqlcmd.Connection = SqlCon;
                Sqlcmd.CommandType = CommandType.StoredProcedure;
                Sqlcmd.CommandText = "Pr_Select_SupportDates";
                DataTable DT = new DataTable();
                SqlDataAdapter SqlDA = new SqlDataAdapter();
                SqlDA.SelectCommand = Sqlcmd;
                // SqlDataAdapter.Fill opens a closed connection itself and closes it again, so
                // this method never calls Open.
                SqlDA.Fill(DT);
                return DT;
            }
            catch (Exception ex) {
                // The second argument is the procedure name, so log entries can be traced back to
                // the failing wrapper.
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_SupportDates", ex.StackTrace, "0", "");
                return null;
            }
            finally {
                // Runs on both the success and the failure path. Closing a connection that Fill
                // has already closed has no effect.
                SqlCon.Close();
            }
        }


        #endregion

        #region OfflineShop
        /// <summary>
        /// Sends the Ids string unchanged as one NVarChar value, together with the show type and
        /// the current user. It returns true once ExecuteNonQuery completes and false after logging
        /// any exception.
        /// </summary>
        public bool Pr_ChangeShow_Products(string Ids, int t_Show) {
            // This local SqlCmd hides the inherited member of the same name, so nothing here
            // touches the command that Command_SP prepares.
            SqlCommand SqlCmd = new SqlCommand();
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            try {
                SqlCmd.Connection = SqlCon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_ChangeShow_Products";
                SqlCmd.Parameters.AddWithValue("@ProductIds", Ids).SqlDbType = SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@Type", t_Show).SqlDbType = SqlDbType.Int;
                // The user id comes from the global Parameters, not from an argument, so it must
                // be set before this is called.
                SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
                // ExecuteNonQuery, unlike Fill, needs an open connection, so Open must come before
                // the call.
                SqlCon.Open();
                SqlCmd.ExecuteNonQuery();
                // True only means no exception was thrown. The affected row count from
                // ExecuteNonQuery is discarded.
                return true;
            }
            catch (Exception ex) {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_ChangeShow_Products", ex.StackTrace, "0", "");
                return false;
            }
            finally {
                SqlCon.Close();
            }
        }

        /// <summary>
        /// Reads the tag list over a private connection. It returns null rather than an empty table
        /// when the query throws.
        /// </summary>
        public DataTable Pr_Select_ProductTags() {
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand Sqlcmd = new SqlCommand();
            try {
                Sqlcmd.Connection = SqlCon;
                Sqlcmd.CommandType = CommandType.StoredProcedure;
                Sqlcmd.CommandText = "Pr_Select_ProductTags";
                DataTable DT = new DataTable();
                SqlDataAdapter SqlDA = new SqlDataAdapter();
                SqlDA.SelectCommand = Sqlcmd;
                SqlDA.Fill(DT);
                return DT;
            }
            catch (Exception ex) {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_ProductTags", ex.StackTrace, "0", "");
                return null;
            }
            finally {
                SqlCon.Close();
            }
        }
        public string Pr_InsUp_ProductTags(string Id, string Tittle) {
            Command_SP("Pr_InsUp_ProductTags");
            // Id is a string bound as BigInt. SqlClient converts it when the command runs, so a
            // non-numeric Id fails at execution, not here.
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Tittle", Tittle).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            // Passing 0 with AddWithValue gives the parameter an Int type, and its direction is
            // then switched to Output so the procedure can set it.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            // The output value is only read after a successful Execute, because the procedure has
            // filled it in by then.
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }
        public int Pr_Delete_ProductTags(string Id) {
            SqlCommand SqlCmd = new SqlCommand();
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            try {
                SqlCmd.Connection = SqlCon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Delete_ProductTags";
                SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
                SqlCon.Open();
                SqlCmd.ExecuteNonQuery();
                // If @ResId comes back as DBNull, ToString gives an empty string and
                // Convert.ToInt32 throws. That lands in the catch, so the method returns 0.
                return Convert.ToInt32(SqlCmd.Parameters["@ResId"].Value.ToString());
            }
            catch (Exception ex) {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Delete_ProductTags", ex.StackTrace, "0", "");
                return 0;
            }
            finally {
                SqlCon.Close();
            }
        }

        /// <summary>
        /// Type and Id are both passed to the procedure, which decides what rows to return for each
        /// Type. The method returns null after logging if the query throws, including when Id is
        /// not numeric.
        /// </summary>
        public DataTable Pr_Select_ProdctsTags_Items(int Type, string Id) {
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand Sqlcmd = new SqlCommand();
            try {
                Sqlcmd.Connection = SqlCon;
                Sqlcmd.CommandType = CommandType.StoredProcedure;
                Sqlcmd.CommandText = "Pr_Select_ProdctsTags_Items";
                Sqlcmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
                Sqlcmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.Int;
                DataTable DT = new DataTable();
                SqlDataAdapter SqlDA = new SqlDataAdapter();
                SqlDA.SelectCommand = Sqlcmd;
                SqlDA.Fill(DT);
                return DT;
            }
            catch (Exception ex) {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_ProdctsTags_Items", ex.StackTrace, "0", "");
                return null;
            }
            finally {
                SqlCon.Close();
            }
        }
        public string Pr_Ins_ProductTags_Items(string Id, string IdItems, int Type) {
            SqlCommand SqlCmd = new SqlCommand();
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            try {
                SqlCmd.Connection = SqlCon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Ins_ProductTags_Items";
                SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@IdItems", IdItems).SqlDbType = SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.Int;
                SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
                SqlCon.Open();
                SqlCmd.ExecuteNonQuery();
                // DBNull in @ResId would come back here as an empty string, the same value the
                // catch branch returns.
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            }
            catch (Exception ex) {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_CheckCount_OnlineShop", ex.StackTrace, "0", "");
                // On failure this returns "", unlike Pr_InsUp_ProductTags which returns "0", so
                // callers of each must test for the matching value.
                return "";
            }
            finally {
                SqlCon.Close();
            }
        }
        /// <summary>
        /// Returns the procedure's result table for one tag Id, or null after logging if the query
        /// or the Id conversion throws.
        /// </summary>
        public DataTable Pr_Get_CountProductTags(string Id) {
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand Sqlcmd = new SqlCommand();
            try {
                Sqlcmd.Connection = SqlCon;
                Sqlcmd.CommandType = CommandType.StoredProcedure;
                Sqlcmd.CommandText = "Pr_Get_CountProductTags";
                Sqlcmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
                DataTable DT = new DataTable();
                SqlDataAdapter SqlDA = new SqlDataAdapter();
                SqlDA.SelectCommand = Sqlcmd;
                SqlDA.Fill(DT);
                return DT;
            }
            catch (Exception ex) {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Get_CountProductTags", ex.StackTrace, "0", "");
                return null;
            }
            finally {
                SqlCon.Close();
            }
        }
        /// <summary>
        /// Removes tag-item links for the given Id, ProductId and Type. Both ids are strings bound
        /// as BigInt, and it returns false after logging when either conversion or the call throws.
        /// </summary>
        public bool Pr_DeleteProductTags_Items(string Id, int Type, string ProductId) {
            SqlCommand SqlCmd = new SqlCommand();
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            try {
                SqlCmd.Connection = SqlCon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_DeleteProductTags_Items";
                SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.Int;
                SqlCon.Open();
                SqlCmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex) {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_DeleteProductTags_Items", ex.StackTrace, "0", "");
                return false;
            }
            finally {
                SqlCon.Close();
            }
        }
        /// <summary>
        /// Passes the date range straight to Pr_Ins_OffersSMS and returns true when no exception
        /// occurs.
        /// </summary>
        public bool Pr_Ins_OffersSMS(DateTime FromDate, DateTime ToDate) {
            SqlCommand SqlCmd = new SqlCommand();
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            try {
                SqlCmd.Connection = SqlCon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Ins_OffersSMS";
                // SqlDbType.DateTime only holds years from 1753, so a DateTime before that, such
                // as DateTime.MinValue, fails at execution and makes the method return false.
                SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
                SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
                SqlCon.Open();
                SqlCmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex) {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_OffersSMS", ex.StackTrace, "0", "");
                return false;
            }
            finally {
                SqlCon.Close();
            }
        }





        #endregion



        #region Main
        public int Pr_Delete_ProductUnits(string Id) {
            SqlCommand SqlCmd = new SqlCommand();
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            try {
                SqlCmd.Connection = SqlCon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Delete_ProductUnits";
                SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@Res", 0).Direction = ParameterDirection.Output;
                SqlCon.Open();
                SqlCmd.ExecuteNonQuery();
                return Convert.ToInt32(SqlCmd.Parameters["@Res"].Value.ToString());
            }
            catch (Exception ex) {
                // No stack trace is passed here, so the log entry carries only the message and the
                // prefixed method name.
                Application_Log.Write_To_LogFile(ex.Message, "DBFunction-Pr_Delete_ProductUnits", "", "0", "");
                return 0;
            }
            finally {
                SqlCon.Close();
            }
        }

        /// <summary>
        /// Returns a DataSet so that each result set from the procedure lands in its own DataTable,
        /// in the order the procedure returns them. It returns null on failure.
        /// </summary>
        public DataSet Pr_Select_NewMainFormItems(bool UserIsAdmin) {
            // When Parameters.OpenFormsForFoodCourt is true, the query goes to the food-court
            // groups database instead of the regular one.
            SqlConnection SqlCon = new SqlConnection(Parameters.OpenFormsForFoodCourt ? 
                Create_FoodCourt_Groups_ConnectionString() : CreateConnectionString());
            SqlCommand Sqlcmd = new SqlCommand();
            try {
                Sqlcmd.Connection = SqlCon;
                Sqlcmd.CommandType = CommandType.StoredProcedure;
                Sqlcmd.CommandText = "Pr_Select_NewMainFormItems";
                Sqlcmd.Parameters.AddWithValue("@UserIsAdmin", UserIsAdmin).SqlDbType = SqlDbType.Bit;
                DataSet DS = new DataSet();
                SqlDataAdapter SqlDA = new SqlDataAdapter();
                SqlDA.SelectCommand = Sqlcmd;
                SqlDA.Fill(DS);
                return DS;
            }
            catch (Exception ex) {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_NewMainFormItems", "", "0", "");
                return null;
            }
            finally {
                SqlCon.Close();
            }
        }

        #endregion
        #region FoodCourtNew
        public DataTable Pr_Select_FixidAsstInfo(string Code) {
            Command_SP("Pr_Select_FixidAsstInfo");
            SqlCmd.Parameters.AddWithValue("@Id", Code).SqlDbType = SqlDbType.BigInt;

            return FillMethod();
        }

        #endregion
        #region FixidAsset
        /// <summary>
        /// The database is chosen by the flag: the default false reads from the food-court groups
        /// connection, and true reads from the main database connection.
        /// </summary>
        public DataTable Pr_Get_DBVer(bool OpenMoveInfoForm = false) {
            SqlConnection SqlCon = new SqlConnection(OpenMoveInfoForm ? CreateMainDBConnectionString() :
                Create_FoodCourt_Groups_ConnectionString());
            SqlCommand Sqlcmd = new SqlCommand();
            try {
                Sqlcmd.Connection = SqlCon;
                Sqlcmd.CommandType = CommandType.StoredProcedure;
                Sqlcmd.CommandText = "Pr_Get_DBVer";
                DataTable DT = new DataTable();
                SqlDataAdapter SqlDA = new SqlDataAdapter();
                SqlDA.SelectCommand = Sqlcmd;
                SqlDA.Fill(DT);
                return DT;
            }
            catch (Exception ex) {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Get_DBVer", "", "0", "");
                return null;
            }
            finally {
                SqlCon.Close();
            }
        }
        #endregion
        #region FixidAssetCodeRef
        /// <summary>
        /// Parameters.RunScript_Type is set before the shared command is built and run, and is then
        /// put back to 0 after FillMethod returns.
        /// </summary>
        public DataTable Pr_Select_FixidAssetCode_Refrences(string FixidAssetID) {
            // 9 is set only in food-court mode. In the other mode RunScript_Type is left as it was
            // for the query, but it is still set to 0 afterwards.
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;

            Command_SP("Pr_Select_FixidAssetCode_Refrences");
            SqlCmd.Parameters.AddWithValue("@FixidAssetID", FixidAssetID).SqlDbType = SqlDbType.BigInt;

            DataTable DT = FillMethod();
            // Reset to 0 unconditionally, whatever value RunScript_Type had before the call.
            Parameters.RunScript_Type = 0;
            return DT;
        }

        /// <summary>
        /// Returns the behaviour report for the date range, with both bounds sent as SQL DateTime.
        /// It returns null after logging on failure.
        /// </summary>
        public DataTable Pr_Select_Report_Customer_Behavior(DateTime FromDate, DateTime ToDate) {
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand Sqlcmd = new SqlCommand();
            try {
                Sqlcmd.Connection = SqlCon;
                Sqlcmd.CommandType = CommandType.StoredProcedure;
                Sqlcmd.CommandText = "Pr_Select_Report_Customer_Behavior";
                Sqlcmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
                Sqlcmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
                DataTable DT = new DataTable();
                SqlDataAdapter SqlDA = new SqlDataAdapter();
                SqlDA.SelectCommand = Sqlcmd;
                SqlDA.Fill(DT);
                return DT;
            }
            catch (Exception ex) {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_Report_Customer_Behavior", "", "0", "");
                return null;
            }
            finally {
                SqlCon.Close();
            }
        }

        #endregion
        #region AndroidKiosk
        /// <summary>
        /// SystemId is a string bound as BigInt and Version goes as NVarChar. Each result set the
        /// procedure returns becomes a separate table in the returned DataSet.
        /// </summary>
        public DataSet Pr_Select_CheckSettings_AndroidKiosk(string SystemId, string Version) {
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand Sqlcmd = new SqlCommand();
            try {
                Sqlcmd.Connection = SqlCon;
                Sqlcmd.CommandType = CommandType.StoredProcedure;
                Sqlcmd.CommandText = "Pr_Select_CheckSettings_AndroidKiosk";
                Sqlcmd.Parameters.AddWithValue("@SystemId", SystemId).SqlDbType = SqlDbType.BigInt;
                Sqlcmd.Parameters.AddWithValue("@Version", Version).SqlDbType = SqlDbType.NVarChar;
                DataSet DS = new DataSet();
                SqlDataAdapter SqlDA = new SqlDataAdapter();
                SqlDA.SelectCommand = Sqlcmd;
                SqlDA.Fill(DS);
                return DS;
            }
            catch (Exception ex) {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_CheckSettings_AndroidKiosk", "", "0", "");
                return null;
            }
            finally {
                SqlCon.Close();
            }
        }

        /// <summary>
        /// The barcode is sent as text and the int CustomerId is widened to BigInt. It returns
        /// every result set in a DataSet, or null after logging an exception.
        /// </summary>
        public DataSet Pr_Select_AndroidKioskFactorByBarcode(string Barcode, int CustomerId) {
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand Sqlcmd = new SqlCommand();
            try {
                Sqlcmd.Connection = SqlCon;
                Sqlcmd.CommandType = CommandType.StoredProcedure;
                Sqlcmd.CommandText = "Pr_Select_AndroidKioskFactorByBarcode";
                Sqlcmd.Parameters.AddWithValue("@Barcode", Barcode).SqlDbType = SqlDbType.NVarChar;
                Sqlcmd.Parameters.AddWithValue("@CustomerId", CustomerId).SqlDbType = SqlDbType.BigInt;
                DataSet DS = new DataSet();
                SqlDataAdapter SqlDA = new SqlDataAdapter();
                SqlDA.SelectCommand = Sqlcmd;
                SqlDA.Fill(DS);
                return DS;
            }
            catch (Exception ex) {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_AndroidKioskFactorByBarcode", "", "0", "");
                return null;
            }
            finally {
                SqlCon.Close();
            }
        }
        #endregion
        #region PackInfo
        public bool Pr_Ins_SubPackInfo(string XML) {
            Command_SP("Pr_Ins_SubPackInfo");
            SqlCmd.Parameters.AddWithValue("@ItemsXml", XML).SqlDbType = SqlDbType.NVarChar;

            return Execute();
        }

        public bool Pr_Ins_BradetoNews(string XML) {
            Command_SP("Pr_Ins_BradetoNews");
            SqlCmd.Parameters.AddWithValue("@ItemsXml", XML).SqlDbType = SqlDbType.NVarChar;

            return Execute();
        }

        /// <summary>
        /// Takes no parameters and returns FillMethod's table for Pr_Select_SubPackInfo.
        /// </summary>
        public DataTable Pr_Select_SubPackInfo() {
            Command_SP("Pr_Select_SubPackInfo");
            DataTable Dt = FillMethod();
            return Dt;
        }
        #endregion
        #region AllOrders 
        public DataTable Pr_SelectValidateOrders_offers(string Id) {
            Command_SP("Pr_SelectValidateOrders_offers");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            DataTable DT = FillMethod();
            return DT;
        }

        #endregion

        #region BasicSettings

        public string Pr_Ins_CallerIdSetting(string SystemId, bool CallerIdState, int DeviceType, int Port, int ShowCallType,
              int RemoveReportsAfter, int RegisterCustomerForm) {
            Command_SP("Pr_Ins_CallerIdSetting");
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Port", Port).SqlDbType = SqlDbType.Int;
            // SystemId arrives as a string but is sent as BigInt, so it must hold a number.
            SqlCmd.Parameters.AddWithValue("@SystemId", SystemId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@CallerIdState", CallerIdState).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@DeviceType", DeviceType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ShowCallType", ShowCallType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@RegisterCustomerForm", RegisterCustomerForm).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@RemoveReportsAfter", RemoveReportsAfter).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }

        public string Pr_Ins_Option(DataProviders.DP_SettingOptions DP_Setting) {
            Command_SP("Pr_Ins_Option");

            // The user id here comes from DP_Setting, not from Parameters.UserId as in the other
            // writes, so the caller decides whose options are stored.
            SqlCmd.Parameters.AddWithValue("@UserId", DP_Setting.UserId).SqlDbType = SqlDbType.BigInt;

            // The enum is cast to its integer value, because the procedure takes a plain Int.
            SqlCmd.Parameters.AddWithValue("@SellFactorMenuType", (int)DP_Setting.SellFactorMenuType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@QuestionBeforSaveFactor", DP_Setting.QuestionBeforSaveFactor).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PayTypeAfterSaveFactor", DP_Setting.PayTypeAfterSaveFactor).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PrintFactorPayAfterPayment", DP_Setting.PrintFactorPayAfterPayment).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@PrintFactorAfterPayment", DP_Setting.PrintFactorAfterPayment).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@SaveAutoCashPayBackUpdateFactor", DP_Setting.SaveAutoCashPayBackUpdateFactor).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@DefaultFactorState", DP_Setting.DefaultFactorState).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@DefaultCustomerId", DP_Setting.DefaultCustomerId).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@SumSimilarItemsInFactor", DP_Setting.SumSimilarItemsInFactor).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@ShowExtraFormAfterAddItem", DP_Setting.ShowExtraFormAfterAddItem).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@SellFactorPrintPaperSize", DP_Setting.SellFactorPrintPaperSize).SqlDbType = SqlDbType.Int;
            // The property ReturnSellFactorPrintPaperSize is sent under the shorter procedure
            // parameter name @RePrintPaperSize.
            SqlCmd.Parameters.AddWithValue("@RePrintPaperSize", DP_Setting.ReturnSellFactorPrintPaperSize).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@SellFactorPrintModule", DP_Setting.SellFactorPrintModule).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ReFactorSendToOtherPrinter", DP_Setting.ReFactorSendToOtherPrinter).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@UpdateFactorSendToOtherPrinter", DP_Setting.UpdateFactorSendToOtherPrinter).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@BackFactorSendToOtherPrinter", DP_Setting.BackFactorSendToOtherPrinter).SqlDbType = SqlDbType.Bit;
            // This setting is sent as text, unlike the numeric and bit settings around it.
            SqlCmd.Parameters.AddWithValue("@ClickColumns_SellFactorItems", DP_Setting.ClickColumns_SellFactorItems).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@AfterSaveFactor_ClearItems", DP_Setting.AfterSaveFactor_ClearItems).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@SellFactorFocuseItem", DP_Setting.SellFactorFocuseItem).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@QuestionForSendSMS", DP_Setting.QuestionForSendSMS).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@SortProductList", DP_Setting.SortProductList).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@SortProductListType", DP_Setting.SortProductListType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ShowAlarmPersonAccount", DP_Setting.ShowAlarmPersonAccount).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@FastAddProductToBasket", DP_Setting.FastAddProductToBasket).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ShowTotalPanel", DP_Setting.ShowTotalPanel).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ForcePayDefaultPersons", DP_Setting.ForcePayDefaultPersons).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@QuestionForRemoveItem", DP_Setting.QuestionForRemoveItem).SqlDbType = SqlDbType.Int;

            SqlCmd.Parameters.AddWithValue("@OpenPayDocAfterEdit", DP_Setting.OpenPayDocAfterEdit).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@AddEditBackDescToComment", DP_Setting.AddEditBackDescToComment).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ShowStarForEditedItem", DP_Setting.ShowStarForEditedItem).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@FactorItemsSort", DP_Setting.FactorItemsSort).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@FactorItemsSortType", DP_Setting.FactorItemsSortType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ProductSearchType", DP_Setting.ProductSearchType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ControlSellPrice", DP_Setting.ControlSellPrice).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PosNokMessageType", DP_Setting.PosNokMessageType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@AddProductAfterSearch", DP_Setting.AddProductAfterSearch).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@BankCardId", DP_Setting.BankCardId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SaveSendAmountForCustomer", DP_Setting.SaveSendAmountForCustomer).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@AfterReturningRecepit", DP_Setting.AfterReturningRecepit).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ProductSearchByStatus", DP_Setting.ProductSearchByStatus).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ShowTaskBarWindows", DP_Setting.ShowTaskBarWindows).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@ShowTempFatorTopForm", DP_Setting.ShowTempFatorTopForm).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@AfterEditingRecepit", DP_Setting.AfterEditingRecepit).SqlDbType = SqlDbType.Int;

            // Added last as an Output parameter, so the procedure can report the saved row's id
            // after all the inputs are set.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }
        #endregion
    }
}
