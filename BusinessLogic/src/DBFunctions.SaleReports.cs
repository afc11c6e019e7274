/*
 * Wraps SQL Server stored procedures and a few text queries for sales factors, sale-amount
 * settings, system serials, caller-id settings and sales reports, returning a DataTable, a
 * DataSet, a string result or a success flag. Most methods follow one order: Command_SP or
 * Command_Text from the base class, then parameters added to the shared SqlCmd, then FillMethod or
 * Execute. Parameters are added only after that first call. Three methods instead build their own
 * SqlConnection, SqlCommand and SqlDataAdapter, log any exception and return null. The
 * Pr_Select_Sale*, PresenceDriver and ProductGroups reads share Parameters.RunScript_Type: each
 * sets it to 9 when OpenFormsForFoodCourt is on and back to 0 once FillMethod returns.
 */
using LorveVik;
using DataAccess;
using DataAccess.DataProviders;
using PublicFunctions;
using System;
using System.Data;
using System.Data.SqlClient;
namespace BusinessLogic
{
    public partial class DBFunctions : DataBase
    {
        #region Factor Related

        /// <summary>
        /// Returns the procedure's rows for one factor. The string FactorId is bound as BigInt, so
        /// it must hold a whole number such as "1042".
        /// </summary>
        public DataTable Pr_Select_TempFactorId_Refrences(string FactorId)
        {
            Command_SP("Pr_Select_TempFactorId_Refrences");
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }

        /// <summary>
        /// Uses its own connection and command rather than the shared SqlCmd, so any command
        /// another method is building is left alone. The procedure takes no parameters, and Fill
        /// turns each result set into one table of the DataSet.
        /// </summary>
        public DataSet Pr_Select_InfoProductAndTablesOnlineMenu()
        {

            var conn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            DataSet out_puts_ = new DataSet();

            try
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_InfoProductAndTablesOnlineMenu";

                out_puts_ = new DataSet();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                // The connection is still closed here, so Fill opens it itself. The Close in
                // finally leaves it closed on every path out of the method.
                da.Fill(out_puts_);
                return out_puts_;
            }
            catch (Exception ex)
            {
                // Any failure, including a failure to connect, is logged under the procedure name
                // and becomes a null return rather than an exception. Callers must check for null
                // before reading Tables.
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_InfoProductAndTablesOnlineMenu", "", "0", "");
                return null;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Returns every result set of the daily sales procedure for the shift flag, date range and
        /// user as one DataSet, or null after logging if anything throws.
        /// </summary>
        public DataSet Pr_Select_TotalDailySellReport(bool Shift, DateTime StartDateTime, DateTime EndDateTime, string UserId)
        {
            // The food-court flag chooses the groups connection string here. Unlike the Sale*
            // reports below, this method does not touch RunScript_Type.
            var conn = new SqlConnection(Parameters.OpenFormsForFoodCourt ? Create_FoodCourt_Groups_ConnectionString() : CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            var o = new DataSet();
            try
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_TotalDailySellReport";
                cmd.Parameters.AddWithValue("@shift", Shift).SqlDbType = SqlDbType.Bit;
                cmd.Parameters.AddWithValue("@startDate", StartDateTime).SqlDbType = SqlDbType.DateTime;
                cmd.Parameters.AddWithValue("@endDate", EndDateTime).SqlDbType = SqlDbType.DateTime;
                // UserId is a string sent as Int. Numeric text such as "7" is converted when Fill
                // runs the command. A conversion failure is thrown inside the try, so it is logged
                // and the method returns null.
                cmd.Parameters.AddWithValue("@userId", UserId).SqlDbType = SqlDbType.Int;
                o = new DataSet();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(o);
                return o;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_TotalDailySellReport", "", "0", "");
                return null;
            }
            finally
            {
                conn.Close();
            }
        }

        public string Pr_Delete_Factor(string FactorId, int FactorStatus, bool RemoveAccDocs)
        {
            Command_SP("Pr_Delete_Factor");
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorStatus", FactorStatus).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@RemoveAccDocs", RemoveAccDocs).SqlDbType = SqlDbType.Bit;
            // The acting user is taken from Parameters.UserId, not from an argument.
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            // The initial 0 makes AddWithValue infer an integer output parameter, and the
            // procedure's value replaces it. A NULL written back turns into an empty string
            // through DBNull's ToString.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();

            return "0";
        }
        /// <summary>
        /// All ids travel as one NVarChar string, so the procedure decides how they are split. The
        /// status, the RemoveAccDocs flag and the current Parameters.UserId go with them, and the
        /// procedure's rows come back as a DataTable.
        /// </summary>
        public DataTable Pr_Delete_Factors_ByIds(string Ids, int FactorStatus, bool RemoveAccDocs)
        {
            Command_SP("Pr_Delete_Factors_ByIds");
            SqlCmd.Parameters.AddWithValue("@Ids", Ids).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FactorStatus", FactorStatus).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@RemoveAccDocs", RemoveAccDocs).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        #endregion

        #region User And UserLog Related
        /// <summary>
        /// Adds the user-log columns to SqlCmd but neither prepares nor runs a command. The caller
        /// must call Command_SP first and then Execute or FillMethod afterwards. The user comes
        /// from Parameters.UserId, and the timestamp is taken at the moment of the call.
        /// </summary>
        private void Set_Parameter_UserLog(DP_UserLogs DP)
        {
            SqlCmd.Parameters.AddWithValue("@UserID", Parameters.UserId).SqlDbType = SqlDbType.Int;
            // The date is the text that DateFunctions.ConvertDate(0) returns. The time is
            // formatted separately on the next line.
            SqlCmd.Parameters.AddWithValue("@Date", DateFunctions.ConvertDate(0)).SqlDbType = SqlDbType.NVarChar;
            // HH is a 24-hour clock read from local DateTime.Now, so 2:05:09 PM is sent as
            // "14:05:09".
            SqlCmd.Parameters.AddWithValue("@Time", DateTime.Now.ToString("HH:mm:ss")).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Action", DP.Action).SqlDbType = SqlDbType.TinyInt;
            SqlCmd.Parameters.AddWithValue("@Part", DP.Part).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@SubPart", DP.SubPart).SqlDbType = SqlDbType.Int;
            // TableName goes through ToString, so whatever type it holds is stored as its text
            // form.
            SqlCmd.Parameters.AddWithValue("@TableName", DP.TableName.ToString()).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@RowID", DP.RowID).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@RowValues", DP.RowValues).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", DP.Comment).SqlDbType = SqlDbType.NVarChar;

        }

        #endregion

        #region SellFactor Tarh Settings
        /// <summary>
        /// Reads the amount settings with its own connection and command. As with the online-menu
        /// read, any exception is logged and null is returned instead of a table.
        /// </summary>
        public DataTable Pr_Select_SellFactor_AmountSettings()
        {
            var conn = new SqlConnection(CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            DataTable o = new DataTable();
            try
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_SellFactor_AmountSettings";
                o = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(o);
                return o;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_SellFactor_AmountSettings", "", "0", "");
                return null;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Inserts or updates one amount setting and returns Execute's success flag. Several values
        /// arrive as strings, and SqlClient converts them to the declared SQL types when the
        /// command runs, so they must be numeric text where the type is numeric.
        /// </summary>
        public bool Pr_InsUp_SellFactor_AmountSetting(string AmountType, string AmountName, bool ShowInFactor, string Precent,
            string Amount, int SetType, string Priority, string CalculateType, int ForFactorItems, string CalculateCostOfPackaging = "")
        {
            Command_SP("Pr_InsUp_SellFactor_AmountSetting");
            // AmountType is a string bound as Int.
            SqlCmd.Parameters.AddWithValue("@AmountType", AmountType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@AmountName", AmountName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ShowInFactor", ShowInFactor).SqlDbType = SqlDbType.Bit;
            // Precent must be numeric text for the Float conversion.
            SqlCmd.Parameters.AddWithValue("@Precent", Precent).SqlDbType = SqlDbType.Float;
            // Commas are stripped first, so a display value like "1,250,000" becomes "1250000" and
            // fits BigInt. Other separators, such as spaces, are left in place.
            SqlCmd.Parameters.AddWithValue("@Amount", Amount.Replace(",", "")).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SetType", SetType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Priority", Priority).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CalculateType", CalculateType).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ForFactorItems", ForFactorItems).SqlDbType = SqlDbType.Int;
            // The optional CalculateCostOfPackaging defaults to an empty string, so this parameter
            // always carries a value.
            SqlCmd.Parameters.AddWithValue("@CalculateCostOfPackaging", CalculateCostOfPackaging).SqlDbType = SqlDbType.NVarChar;
            return Execute();
        }

        #endregion

        #region System Serial

        /// <summary>
        /// Sends the computer name, serial and SystemType to the insert-or-update procedure.
        /// Whatever rows the procedure selects back are returned.
        /// </summary>
        public DataTable Pr_InsUp_SystemSerial(string ComputerName, string Serial, int SystemType)
        {
            Command_SP("Pr_InsUp_SystemSerial");
            SqlCmd.Parameters.AddWithValue("@ComputerName", ComputerName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Serial", Serial).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SystemType", SystemType).SqlDbType = SqlDbType.Int;
            return FillMethod();
        }

        public DataTable Select_SystemSerials(string Where)
        {
            // Where is appended with no separator, so it must begin with a space. For example, "
            // WHERE SystemType=1" gives "SELECT * FROM SystemSerials WHERE SystemType=1". A null
            // or empty Where leaves the query unfiltered.
            string query = "SELECT * FROM SystemSerials";
            if (!string.IsNullOrEmpty(Where))
                query += Where;

            Command_Text(query);
            return FillMethod();
        }
        /// <summary>
        /// Stores a code and serial pair and reports only success or failure, through Execute's
        /// result.
        /// </summary>
        public bool Pr_InsUp_System_CodeSerial(string Code, string Serial)
        {
            Command_SP("Pr_InsUp_System_CodeSerial");
            SqlCmd.Parameters.AddWithValue("@Code", Code).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Serial", Serial).SqlDbType = SqlDbType.NVarChar;
            return Execute();
        }

        public DataTable Select_Key_Serial(string Code)
        {
            // The key is matched through the @Code parameter rather than pasted into the text,
            // unlike the Where string above.
            string query = "SELECT * FROM dbo.keys WHERE theKey=@Code";
            Command_Text(query);
            // A null Code is swapped for an empty string because a parameter whose Value is null
            // is not sent. The query would then fail for a missing @Code.
            SqlCmd.Parameters.AddWithValue("@Code", Code ?? "").SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }
        public DataTable Select_Server_Key_Serial()
        {
            // The inner join keeps only keys whose theKey equals some Serial in SystemSerials
            // whose SystemType is 0. Only the simplyKey and theKey columns are returned.
            string query = "SELECT simplyKey, theKey FROM dbo.keys INNER JOIN dbo.SystemSerials ON dbo.SystemSerials.Serial = dbo.keys.theKey WHERE SystemType=0";
            Command_Text(query);
            return FillMethod();
        }
        #endregion

        #region Caller_Id
        /// <summary>
        /// Reads every row and column of CallerIdSettings with no filter.
        /// </summary>
        public DataTable Select_CallerIdSettings()
        {
            string query = "SELECT * FROM CallerIdSettings";
            Command_Text(query);
            return FillMethod();
        }

        public DataTable Pr_Check_CallerId_ForSystem()
        {
            Command_SP("Pr_Check_CallerId_ForSystem");
            return FillMethod();
        }

        /// <summary>
        /// The string UserId is bound as BigInt, so it must be numeric text.
        /// </summary>
        public DataTable Pr_Select_CallerIdUser_ByUserId(string UserId)
        {
            Command_SP("Pr_Select_CallerIdUser_ByUserId");
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        #endregion

        /// <summary>
        /// The string UserId is bound as BigInt, as in the caller-id lookup above.
        /// </summary>
        public DataTable Pr_Select_TempFactor_ButtonTopForm(string UserId)
        {
            Command_SP("Pr_Select_TempFactor_ButtonTopForm");
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        /// <summary>
        /// Unlike the reports below, this method does not set RunScript_Type to 0 before the flag
        /// check. Without the food-court flag, the call runs with whatever value RunScript_Type
        /// already holds. The value is set back to 0 after the fill.
        /// </summary>
        public DataTable Pr_Select_ProductGroups(string GroupName)
		{
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;
			Command_SP("Pr_Select_ProductGroups");
            SqlCmd.Parameters.AddWithValue("@GroupName", GroupName).SqlDbType = SqlDbType.NVarChar;
            DataTable dt = FillMethod();
            Parameters.RunScript_Type = 0;
            return dt;
		}
		/// <summary>
		/// First customer sales report, filtered by customer, person group, shift flag, date range
		/// and factor-number range. The ids go as NVarChar, and the factor-number strings must be
		/// numeric text for BigInt.
		/// </summary>
		public DataTable Pr_Select_SaleCustomer1Report(string CustomerId, string PersonGroupId, bool Shift, DateTime StartDateTime, DateTime EndDateTime,
			string FromFactorNumber, string ToFactorNumber)
		{
            // Setting 0 before the flag check makes the value for this call depend only on
            // OpenFormsForFoodCourt, whatever an earlier call left behind.
            Parameters.RunScript_Type = 0;
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;

            Command_SP("Pr_Select_SaleCustomer1Report");
            SqlCmd.Parameters.AddWithValue("@CustomerId", CustomerId).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersonGroupId", PersonGroupId).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@FromFactorNumber", FromFactorNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ToFactorNumber", ToFactorNumber).SqlDbType = SqlDbType.BigInt;
            DataTable dt = FillMethod();
            // Restoring 0 after FillMethod keeps the food-court value from carrying into later
            // calls that do not set it, such as the ProductGroups read when the flag is off.
            Parameters.RunScript_Type = 0;
            return dt;
		}

		/// <summary>
		/// Second customer report. It adds a GroupId filter to the customer and person-group ids,
		/// and all three are bound as NVarChar.
		/// </summary>
		public DataTable Pr_Select_SaleCustomer2Report(string CustomerId, string GroupId, string PersonGroupId, bool Shift, DateTime StartDateTime,
			DateTime EndDateTime, string FromFactorNumber, string ToFactorNumber)
		{
            Parameters.RunScript_Type = 0;
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;

            Command_SP("Pr_Select_SaleCustomer2Report");
			SqlCmd.Parameters.AddWithValue("@CustomerId", CustomerId).SqlDbType = SqlDbType.NVarChar;
			SqlCmd.Parameters.AddWithValue("@GroupId", GroupId).SqlDbType = SqlDbType.NVarChar;
			SqlCmd.Parameters.AddWithValue("@PersonGroupId", PersonGroupId).SqlDbType = SqlDbType.NVarChar;
			SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
			SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
			SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
			SqlCmd.Parameters.AddWithValue("@FromFactorNumber", FromFactorNumber).SqlDbType = SqlDbType.BigInt;
			SqlCmd.Parameters.AddWithValue("@ToFactorNumber", ToFactorNumber).SqlDbType = SqlDbType.BigInt;
            DataTable dt = FillMethod();
            Parameters.RunScript_Type = 0;
            return dt;
		}

		/// <summary>
		/// Third customer report. It takes no customer or group filter, only the shift flag, the
		/// date range and the factor-number range.
		/// </summary>
		public DataTable Pr_Select_SaleCustomer3Report(bool Shift, DateTime StartDateTime, DateTime EndDateTime,
			string FromFactorNumber, string ToFactorNumber)
		{
            Parameters.RunScript_Type = 0;
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;

            Command_SP("Pr_Select_SaleCustomer3Report");
			SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
			SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
			SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
			SqlCmd.Parameters.AddWithValue("@FromFactorNumber", FromFactorNumber).SqlDbType = SqlDbType.BigInt;
			SqlCmd.Parameters.AddWithValue("@ToFactorNumber", ToFactorNumber).SqlDbType = SqlDbType.BigInt;
            DataTable dt = FillMethod();
            Parameters.RunScript_Type = 0;
            return dt;
		}

		/// <summary>
		/// Person-group sales report. SearchNumber is sent as a Bit next to the factor-number
		/// range, and how it interacts with that range is left to the procedure.
		/// </summary>
		public DataTable Pr_Select_SalePersonGroupReport(bool Shift, DateTime StartDateTime, DateTime EndDateTime, bool SearchNumber,
			string FromFactorNumber, string ToFactorNumber)
		{ 
            Parameters.RunScript_Type = 0;
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;

            Command_SP("Pr_Select_SalePersonGroupReport");
			SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
			SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
			SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
			SqlCmd.Parameters.AddWithValue("@SearchNumber", SearchNumber).SqlDbType = SqlDbType.Bit;
			SqlCmd.Parameters.AddWithValue("@FromFactorNumber", FromFactorNumber).SqlDbType = SqlDbType.BigInt;
			SqlCmd.Parameters.AddWithValue("@ToFactorNumber", ToFactorNumber).SqlDbType = SqlDbType.BigInt;
            DataTable dt = FillMethod();
            Parameters.RunScript_Type = 0;
            return dt;
		}

		/// <summary>
		/// First product report. Category and ProductId are bound as NVarChar, while UserId is
		/// bound as BigInt and must be numeric text.
		/// </summary>
		public DataTable Pr_Select_SaleProduct1Report(string Category, string ProductId, string UserId, bool Shift, DateTime StartDateTime, DateTime EndDateTime,
			string FromFactorNumber, string ToFactorNumber)
		{
            Parameters.RunScript_Type = 0;
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;

            Command_SP("Pr_Select_SaleProduct1Report");
			SqlCmd.Parameters.AddWithValue("@Category", Category).SqlDbType = SqlDbType.NVarChar;
			SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.NVarChar;
			SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
			SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
			SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
			SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
			SqlCmd.Parameters.AddWithValue("@FromFactorNumber", FromFactorNumber).SqlDbType = SqlDbType.BigInt;
			SqlCmd.Parameters.AddWithValue("@ToFactorNumber", ToFactorNumber).SqlDbType = SqlDbType.BigInt;
            DataTable dt = FillMethod();
            Parameters.RunScript_Type = 0;
            return dt;
		}

		/// <summary>
		/// Second product report, which filters by customer as well as category and product, all as
		/// NVarChar.
		/// </summary>
		public DataTable Pr_Select_SaleProduct2Report(string CustomerId, string Category, string ProductId, bool Shift,
			DateTime StartDateTime, DateTime EndDateTime, string FromFactorNumber, string ToFactorNumber)
		{
            Parameters.RunScript_Type = 0;
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;

            Command_SP("Pr_Select_SaleProduct2Report");
			SqlCmd.Parameters.AddWithValue("@CustomerId", CustomerId).SqlDbType = SqlDbType.NVarChar;
			SqlCmd.Parameters.AddWithValue("@Category", Category).SqlDbType = SqlDbType.NVarChar;
			SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.NVarChar;
			SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
			SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
			SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
			SqlCmd.Parameters.AddWithValue("@FromFactorNumber", FromFactorNumber).SqlDbType = SqlDbType.BigInt;
			SqlCmd.Parameters.AddWithValue("@ToFactorNumber", ToFactorNumber).SqlDbType = SqlDbType.BigInt;
            DataTable dt = FillMethod();
            Parameters.RunScript_Type = 0;
            return dt;
		}

		public DataTable Pr_Select_SaleProduct3Report(string Category, bool Shift, DateTime StartDateTime, DateTime EndDateTime,
			string FromFactorNumber, string ToFactorNumber)
		{
            Parameters.RunScript_Type = 0;
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;

            Command_SP("Pr_Select_SaleProduct3Report");
			// Here Category is bound as BigInt, not as NVarChar like the two product reports
			// above. The string must be a single numeric id such as "12", or the conversion fails
			// when the command runs.
			SqlCmd.Parameters.AddWithValue("@Category", Category).SqlDbType = SqlDbType.BigInt;
			SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
			SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
			SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
			SqlCmd.Parameters.AddWithValue("@FromFactorNumber", FromFactorNumber).SqlDbType = SqlDbType.BigInt;
			SqlCmd.Parameters.AddWithValue("@ToFactorNumber", ToFactorNumber).SqlDbType = SqlDbType.BigInt;
            DataTable dt = FillMethod();
            Parameters.RunScript_Type = 0;
            return dt;
		}

		/// <summary>
		/// Category sales report, with only the shift flag, date range and factor-number range as
		/// inputs.
		/// </summary>
		public DataTable Pr_Select_SaleCategory1Report(bool Shift, DateTime StartDateTime, DateTime EndDateTime,
			string FromFactorNumber, string ToFactorNumber)
		{
            Parameters.RunScript_Type = 0;
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;

            Command_SP("Pr_Select_SaleCategory1Report");
			SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
			SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
			SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
			SqlCmd.Parameters.AddWithValue("@FromFactorNumber", FromFactorNumber).SqlDbType = SqlDbType.BigInt;
			SqlCmd.Parameters.AddWithValue("@ToFactorNumber", ToFactorNumber).SqlDbType = SqlDbType.BigInt;
            DataTable dt = FillMethod();
            Parameters.RunScript_Type = 0;
            return dt;
		}

		/// <summary>
		/// First driver report. DriverId is bound as NVarChar, alongside the shift flag, date range
		/// and factor-number range.
		/// </summary>
		public DataTable Pr_Select_SaleDriver1Report(string DriverId, bool Shift, DateTime StartDateTime, DateTime EndDateTime,
			string FromFactorNumber, string ToFactorNumber)
		{
            Parameters.RunScript_Type = 0;
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;

            Command_SP("Pr_Select_SaleDriver1Report");
			SqlCmd.Parameters.AddWithValue("@DriverId", DriverId).SqlDbType = SqlDbType.NVarChar;
			SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
			SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
			SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
			SqlCmd.Parameters.AddWithValue("@FromFactorNumber", FromFactorNumber).SqlDbType = SqlDbType.BigInt;
			SqlCmd.Parameters.AddWithValue("@ToFactorNumber", ToFactorNumber).SqlDbType = SqlDbType.BigInt;
            DataTable dt = FillMethod();
            Parameters.RunScript_Type = 0;
            return dt;
		}

		/// <summary>
		/// Second driver report. It takes the same five inputs as the third driver report and no
		/// driver filter.
		/// </summary>
		public DataTable Pr_Select_SaleDriver2Report(bool Shift, DateTime StartDateTime, DateTime EndDateTime,
			string FromFactorNumber, string ToFactorNumber)
		{
			// Like the sibling reports, the food-court flag sets RunScript_Type to 9 for this call.
			Parameters.RunScript_Type = 0;
			if (Parameters.OpenFormsForFoodCourt)
				Parameters.RunScript_Type = 9;

			Command_SP("Pr_Select_SaleDriver2Report");
			SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
			SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
			SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
			SqlCmd.Parameters.AddWithValue("@FromFactorNumber", FromFactorNumber).SqlDbType = SqlDbType.BigInt;
			SqlCmd.Parameters.AddWithValue("@ToFactorNumber", ToFactorNumber).SqlDbType = SqlDbType.BigInt;
			DataTable dt = FillMethod();
			Parameters.RunScript_Type = 0;
			return dt;
		}

		/// <summary>
		/// Third driver report, with no driver filter. It differs from the second one only in the
		/// procedure it calls.
		/// </summary>
		public DataTable Pr_Select_SaleDriver3Report(bool Shift, DateTime StartDateTime, DateTime EndDateTime,
			string FromFactorNumber, string ToFactorNumber)
		{
            Parameters.RunScript_Type = 0;
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;

            Command_SP("Pr_Select_SaleDriver3Report");
			SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
			SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
			SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
			SqlCmd.Parameters.AddWithValue("@FromFactorNumber", FromFactorNumber).SqlDbType = SqlDbType.BigInt;
			SqlCmd.Parameters.AddWithValue("@ToFactorNumber", ToFactorNumber).SqlDbType = SqlDbType.BigInt;
            DataTable dt = FillMethod();
            Parameters.RunScript_Type = 0;
            return dt;
		}

		/// <summary>
		/// DriverId is bound as BigInt here, while the first driver sales report sends it as
		/// NVarChar. This report also takes no factor-number range.
		/// </summary>
		public DataTable Pr_Select_PresenceDriverReport(bool Shift, DateTime StartDateTime, DateTime EndDateTime, string DriverId)
		{
            Parameters.RunScript_Type = 0;
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;

            Command_SP("Pr_Select_PresenceDriverReport");
			SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
			SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
			SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
			SqlCmd.Parameters.AddWithValue("@DriverId", DriverId).SqlDbType = SqlDbType.BigInt;
            DataTable dt = FillMethod();
            Parameters.RunScript_Type = 0;
            return dt;
		}

		/// <summary>
		/// First user sales report, with the same parameter order as the first driver report.
		/// </summary>
		public DataTable Pr_Select_SaleUser1Report(string DriverId, bool Shift, DateTime StartDateTime, DateTime EndDateTime,
			string FromFactorNumber, string ToFactorNumber)
		{
            Parameters.RunScript_Type = 0;
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;

            Command_SP("Pr_Select_SaleUser1Report");
			// The argument named DriverId is what goes out as @UserId, bound as NVarChar.
			SqlCmd.Parameters.AddWithValue("@UserId", DriverId).SqlDbType = SqlDbType.NVarChar;
			SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
			SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
			SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
			SqlCmd.Parameters.AddWithValue("@FromFactorNumber", FromFactorNumber).SqlDbType = SqlDbType.BigInt;
			SqlCmd.Parameters.AddWithValue("@ToFactorNumber", ToFactorNumber).SqlDbType = SqlDbType.BigInt;
            DataTable dt = FillMethod();
            Parameters.RunScript_Type = 0;
            return dt;
        }
		
	}
}
