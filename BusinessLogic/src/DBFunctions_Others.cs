/*
 * Wraps stored procedures, one method each, as members of the partial DBFunctions class. Most
 * methods call Command_SP with the procedure name and add typed parameters to the shared
 * this.SqlCmd. They then return FillMethod's DataTable or Execute's bool. Insert-or-update methods
 * add an output parameter and read it only when Execute reports success; otherwise they return "0"
 * or 0. Three methods build a private connection and command instead, log any exception and return
 * null. Parameters.UserId and Parameters.OpenFormsForFoodCourt are shared state read here.
 */
using LorveVik;
using DataAccess;
using DataAccess.DataProviders;
using System;
using System.Data;
using System.Data.SqlClient;

namespace BusinessLogic
{
    public partial class DBFunctions
    {

        /// <summary>
        /// Runs the purchase-invoice search with ten filters and returns what FillMethod reads.
        /// PersonId, Number and ProductId arrive as strings but are typed BigInt, so they must hold
        /// whole numbers for the provider to convert them. FinalAmount stays NVarChar, which leaves
        /// any numeric matching to the procedure.
        /// </summary>
        public DataTable Pr_Select_PurchaseFactors(string PersonId, string Number, string CustomerName, string UserName, string ProductId,
    string ProductName, string FinalAmount, string FactorComment, DateTime FromDate, DateTime ToDate)
        {
            // Command_SP must run before any parameter is added, since each AddWithValue below
            // targets this.SqlCmd, the command it prepares.
            Command_SP("Pr_Select_PurchaseFactors");

            // Setting SqlDbType after AddWithValue overrides the type the provider would infer
            // from the .NET value. Here a string is sent as BigInt, so "42" reaches @PersonId as
            // the number 42.
            this.SqlCmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@Number", Number).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@CustomerName", CustomerName).SqlDbType = SqlDbType.NVarChar;
            this.SqlCmd.Parameters.AddWithValue("@UserName", UserName).SqlDbType = SqlDbType.NVarChar;
            this.SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@ProductName", ProductName).SqlDbType = SqlDbType.NVarChar;
            this.SqlCmd.Parameters.AddWithValue("@FinalAmount", FinalAmount).SqlDbType = SqlDbType.NVarChar;
            this.SqlCmd.Parameters.AddWithValue("@FactorComment", FactorComment).SqlDbType = SqlDbType.NVarChar;
            // SqlDbType.DateTime covers only the years 1753 through 9999, so DateTime.MinValue or
            // any earlier date cannot be sent in FromDate or ToDate.
            this.SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            this.SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            // The result comes from FillMethod, which works on the command prepared above.
            return FillMethod();
        }

        /// <summary>
        /// Follows the same pattern for return-of-purchase invoices. Number, PurchaseFactorNumber
        /// and ProductId are BigInt filters, the names and Comment are text filters, and the date
        /// pair bounds the search.
        /// </summary>
        public DataTable Pr_Select_BackPurchaseFactors(string Number, string PurchaseFactorNumber, string PersonName, string UserName, string ProductId,
 string ProductName, string Comment, DateTime FromDate, DateTime ToDate)
        {
            Command_SP("Pr_Select_BackPurchaseFactors");

            // Each string given a BigInt type here must be numeric, or the conversion fails when
            // the command runs.
            this.SqlCmd.Parameters.AddWithValue("@Number", Number).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@PurchaseFactorNumber", PurchaseFactorNumber).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@PersonName", PersonName).SqlDbType = SqlDbType.NVarChar;
            this.SqlCmd.Parameters.AddWithValue("@UserName", UserName).SqlDbType = SqlDbType.NVarChar;
            this.SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@ProductName", ProductName).SqlDbType = SqlDbType.NVarChar;
            this.SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            this.SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            this.SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            return FillMethod();
        }

        /// <summary>
        /// CallStatus and LineNumber are already ints and are sent as Int, so they need no
        /// conversion. CustomerNumber is a string typed BigInt while Number stays NVarChar, so only
        /// CustomerNumber must be numeric.
        /// </summary>
        public DataTable Pr_Select_CallerID_TotalReport(int CallStatus, DateTime FromDate, DateTime ToDate,
            int LineNumber, string Number, string UserName, string CustomerNumber, string CustomerName)
        {
            Command_SP("Pr_Select_CallerID_TotalReport");

            this.SqlCmd.Parameters.AddWithValue("@CallStatus", CallStatus).SqlDbType = SqlDbType.Int;
            this.SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            this.SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            this.SqlCmd.Parameters.AddWithValue("@LineNumber", LineNumber).SqlDbType = SqlDbType.Int;
            this.SqlCmd.Parameters.AddWithValue("@Number", Number).SqlDbType = SqlDbType.NVarChar;
            this.SqlCmd.Parameters.AddWithValue("@UserName", UserName).SqlDbType = SqlDbType.NVarChar;
            this.SqlCmd.Parameters.AddWithValue("@CustomerNumber", CustomerNumber).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@CustomerName", CustomerName).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }

        /// <summary>
        /// Lists user groups, sending Title and Comment as text filters.
        /// </summary>
        public DataTable Pr_Select_UserGroups(string Title, string Comment)
        {
            Command_SP("Pr_Select_UserGroups");

            this.SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            this.SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }

        public string Pr_InsUp_UserGroup(string Id, string Title, string Comment)
        {
            Command_SP("Pr_InsUp_UserGroup");

            this.SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            this.SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            // Seeding the output parameter with 0 makes the provider infer an Int type. The
            // procedure overwrites the value, and the value is read only after Execute succeeds.
            this.SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return this.SqlCmd.Parameters["@ResId"].Value.ToString();
            return "0";
        }

        /// <summary>
        /// Returns the rows the procedure finds referring to the given user group id.
        /// </summary>
        public DataTable Pr_Select_UserGroupId_Refrences(string UserGroupId)
        {
            Command_SP("Pr_Select_UserGroupId_Refrences");

            this.SqlCmd.Parameters.AddWithValue("@UserGroupId", UserGroupId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }

        /// <summary>
        /// Deletes a group. The acting user's id comes from the global Parameters.UserId rather
        /// than from an argument, so it must be set before the call.
        /// </summary>
        public bool Pr_Delete_UserGroup(string Id)
        {
            Command_SP("Pr_Delete_UserGroup");

            this.SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        /// <summary>
        /// UserType and ShowState are ints sent as Int. Id is a string typed BigInt, and the
        /// remaining filters go as NVarChar.
        /// </summary>
        public DataTable Pr_Select_Users(int UserType, string Id, string GroupText, string Username, string JobTitle, string FullName, string PhoneNumbers, string Address, int ShowState)
        {
            Command_SP("Pr_Select_Users");

            this.SqlCmd.Parameters.AddWithValue("@UserType", UserType).SqlDbType = SqlDbType.Int;
            this.SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@GroupText", GroupText).SqlDbType = SqlDbType.NVarChar;
            this.SqlCmd.Parameters.AddWithValue("@Username", Username).SqlDbType = SqlDbType.NVarChar;
            this.SqlCmd.Parameters.AddWithValue("@JobTitle", JobTitle).SqlDbType = SqlDbType.NVarChar;
            this.SqlCmd.Parameters.AddWithValue("@FullName", FullName).SqlDbType = SqlDbType.NVarChar;
            this.SqlCmd.Parameters.AddWithValue("@PhoneNumbers", PhoneNumbers).SqlDbType = SqlDbType.NVarChar;
            this.SqlCmd.Parameters.AddWithValue("@Address", Address).SqlDbType = SqlDbType.NVarChar;
            this.SqlCmd.Parameters.AddWithValue("@ShowState", ShowState).SqlDbType = SqlDbType.Int;
            return FillMethod();
        }

        /// <summary>
        /// Takes no parameters and returns the procedure's rows as FillMethod reads them.
        /// </summary>
        public DataTable Pr_Select_User_For_Hashing()
        {
            Command_SP("Pr_Select_User_For_Hashing");
            return FillMethod();
        }

        /// <summary>
        /// Lists boxes with no filter.
        /// </summary>
        public DataTable Pr_Select_Boxs()
        {
            Command_SP("Pr_Select_Boxs");
            return FillMethod();
        }

        /// <summary>
        /// Loads the user list for the login form into a DataSet, which keeps every result set the
        /// procedure returns. It uses neither Command_SP nor the shared command, because the local
        /// SqlCmd hides that field inside this method.
        /// </summary>
        public DataSet Pr_SelectUsers_ForLoginForm()
        {
            // Parameters.OpenFormsForFoodCourt picks the connection string. False uses
            // CreateConnectionString; true uses Create_FoodCourt_Groups_ConnectionString.
            SqlConnection SqlCn = new SqlConnection(!Parameters.OpenFormsForFoodCourt ? CreateConnectionString() : Create_FoodCourt_Groups_ConnectionString());
            SqlCommand SqlCmd = new SqlCommand();

            try
            {
                SqlCmd.Connection = SqlCn;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_SelectUsers_ForLoginForm";
                DataSet Ds = new DataSet();
                SqlDataAdapter Da = new SqlDataAdapter();
                Da.SelectCommand = SqlCmd;
                // SqlDataAdapter.Fill opens the closed connection itself and closes it again when
                // done, so no explicit Open is needed.
                Da.Fill(Ds);
                return Ds;
            }
            catch (Exception exp)
            {
                // A failure is written to the log file under the procedure name and turned into a
                // null result, so callers must check for null before reading tables.
                Application_Log.Write_To_LogFile(exp.Message, "Pr_SelectUsers_ForLoginForm", "", "0", "");
                return null;
            }
            finally
            {
                SqlCn.Close();
                // The food-court flag is reset after every call, on success or failure, so it
                // selects the food-court connection for one call only. A caller that needs it
                // again must set it again.
                Parameters.OpenFormsForFoodCourt = false;
            }
        }

        public string Pr_InsUp_User(DP_UserItems DP_User, string UserId)
        {
            Command_SP("Pr_InsUp_User");

            this.SqlCmd.Parameters.AddWithValue("@Id", DP_User.Id).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@Username", DP_User.Username).SqlDbType = SqlDbType.NVarChar;
            this.SqlCmd.Parameters.AddWithValue("@JobTitle", DP_User.JobTitle).SqlDbType = SqlDbType.NVarChar;
            this.SqlCmd.Parameters.AddWithValue("@UserType", DP_User.UserType).SqlDbType = SqlDbType.Int;
            // The password is passed exactly as DP_User.Password holds it, and this method does no
            // hashing of its own.
            this.SqlCmd.Parameters.AddWithValue("@Password", DP_User.Password).SqlDbType = SqlDbType.NVarChar;
            this.SqlCmd.Parameters.AddWithValue("@GroupId", DP_User.GroupId).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@FullName", DP_User.FullName).SqlDbType = SqlDbType.NVarChar;
            this.SqlCmd.Parameters.AddWithValue("@PhoneNumbers", DP_User.PhoneNumbers).SqlDbType = SqlDbType.NVarChar;
            this.SqlCmd.Parameters.AddWithValue("@Address", DP_User.Address).SqlDbType = SqlDbType.NVarChar;
            this.SqlCmd.Parameters.AddWithValue("@StorageId", DP_User.StorageId).SqlDbType = SqlDbType.NVarChar;
            this.SqlCmd.Parameters.AddWithValue("@FirstAmount", DP_User.FirstAmount).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@BoxId", DP_User.BoxId).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@ShowState", DP_User.ShowState).SqlDbType = SqlDbType.BigInt;

            // The output is read only after a successful Execute; the "0" fallback works as in
            // Pr_InsUp_UserGroup.
            this.SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return this.SqlCmd.Parameters["@ResId"].Value.ToString();
            return "0";
        }

        /// <summary>
        /// Inserts one access-level row that ties an action code and title to a user and a group,
        /// and returns Execute's success flag.
        /// </summary>
        public bool Pr_Ins_AccessLevel(string UserId, string UserGroupId, string ActionCode, string ActionTitle)
        {
            Command_SP("Pr_Ins_AccessLevel");
            this.SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@UserGroupId", UserGroupId).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@ActionCode", ActionCode).SqlDbType = SqlDbType.NVarChar;
            this.SqlCmd.Parameters.AddWithValue("@ActionTitle", ActionTitle).SqlDbType = SqlDbType.NVarChar;
            return Execute();
        }

        /// <summary>
        /// WithGroup is sent as a Bit next to the user and group ids. How it combines the two sets
        /// of rights is decided by the procedure.
        /// </summary>
        public DataTable Pr_Select_AccessLevels(string UserId, string GroupId, bool WithGroup)
        {
            Command_SP("Pr_Select_AccessLevels");
            this.SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@GroupId", GroupId).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@WithGroup", WithGroup).SqlDbType = SqlDbType.Bit;
            return FillMethod();
        }

        /// <summary>
        /// Reads all settings rows with no filter.
        /// </summary>
        public DataTable Pr_Select_TotalSettings()
        {
            Command_SP("Pr_Select_TotalSettings");
            return FillMethod();
        }

        /// <summary>
        /// Reads the settings rows that match a single Title.
        /// </summary>
        public DataTable Pr_Select_TotalSetting_ByTitle(string Title)
        {
            Command_SP("Pr_Select_TotalSetting_ByTitle");
            this.SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }

        /// <summary>
        /// Reads the stored temporary-invoice settings.
        /// </summary>
        public DataTable Pr_Select_TempFactorSetting()
        {
            Command_SP("Pr_Select_TempFactorSetting");
            return FillMethod();
        }

        /// <summary>
        /// Stores the temporary-invoice settings from DP_Setting. Six flags go as Bit, StartNumber
        /// as BigInt, PrintType and ValidityDuration as Int, and ShowMessageCallCenter as NVarChar.
        /// The saving user comes from Parameters.UserId.
        /// </summary>
        public bool Pr_Ins_TempFactorSetting(DP_TempFactorSettingItems DP_Setting)
        {
            Command_SP("Pr_Ins_TempFactorSetting");

            this.SqlCmd.Parameters.AddWithValue("@ResetNumberEveryDay", DP_Setting.ResetNumberEveryDay).SqlDbType = SqlDbType.Bit;
            this.SqlCmd.Parameters.AddWithValue("@StartNumber", DP_Setting.StartNumber).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@AddMultiTempToFactor", DP_Setting.AddMultiTempToFactor).SqlDbType = SqlDbType.Bit;
            this.SqlCmd.Parameters.AddWithValue("@PrintTempFactorPay", DP_Setting.PrintTempFactorPay).SqlDbType = SqlDbType.Bit;
            this.SqlCmd.Parameters.AddWithValue("@ShowFactorPayForUser", DP_Setting.ShowFactorPayForUser).SqlDbType = SqlDbType.Bit;
            this.SqlCmd.Parameters.AddWithValue("@CheckProductRemainCount", DP_Setting.CheckProductRemainCount).SqlDbType = SqlDbType.Bit;
            this.SqlCmd.Parameters.AddWithValue("@ConvertTempFactorToPreInvoice", DP_Setting.ConvertTempFactorToPreInvoice).SqlDbType = SqlDbType.Bit;
            this.SqlCmd.Parameters.AddWithValue("@PrintType", DP_Setting.PrintType).SqlDbType = SqlDbType.Int;
            // @UserID is typed Int here, so Parameters.UserId must fit in 32 bits for this call.
            this.SqlCmd.Parameters.AddWithValue("@UserID", Parameters.UserId).SqlDbType = SqlDbType.Int;
            this.SqlCmd.Parameters.AddWithValue("@ValidityDuration", DP_Setting.ValidityDuration).SqlDbType = SqlDbType.Int;
            this.SqlCmd.Parameters.AddWithValue("@ShowMessageCallCenter", DP_Setting.ShowMessageCallCenter).SqlDbType = SqlDbType.NVarChar;
            return Execute();
        }

        /// <summary>
        /// Checks credentials by passing UserId and Password to the procedure on its own connection
        /// and command, apart from this.SqlCmd. It returns the procedure's rows. An exception is
        /// logged and gives null, which differs from a table with no rows.
        /// </summary>
        public DataTable Pr_LoginUser(string UserId, string Password)
        {
            SqlConnection SqlCn = new SqlConnection(CreateConnectionString());
            SqlCommand SqlCmd = new SqlCommand();

            try
            {
                SqlCmd.Connection = SqlCn;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_LoginUser";
                // UserId is a string typed BigInt, so a non-numeric entry fails conversion inside
                // Fill, is caught below and produces null.
                SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@Password", Password).SqlDbType = SqlDbType.NVarChar;
                DataTable Dt = new DataTable();
                SqlDataAdapter Da = new SqlDataAdapter();
                Da.SelectCommand = SqlCmd;
                Da.Fill(Dt);
                return Dt;
            }
            catch (Exception exp)
            {
                Application_Log.Write_To_LogFile(exp.Message, "Pr_LoginUser", "", "0", "");
                return null;
            }
            finally
            {
                // Close runs whether Fill succeeded or threw.
                SqlCn.Close();
            }
        }

        public string Pr_InsUp_ReservationTable(DP_ReservationTable_Items DP_ReservationTable)
        {
            Command_SP("Pr_InsUp_ReservationTable");
            this.SqlCmd.Parameters.AddWithValue("@Id", DP_ReservationTable.Id).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@TableId", DP_ReservationTable.TableId).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@CustomerId", DP_ReservationTable.CustomerId).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@FromDate", DP_ReservationTable.FromDate).SqlDbType = SqlDbType.DateTime;
            this.SqlCmd.Parameters.AddWithValue("@ToDate", DP_ReservationTable.ToDate).SqlDbType = SqlDbType.DateTime;
            this.SqlCmd.Parameters.AddWithValue("@FactorId", DP_ReservationTable.FactorId).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@Counts", DP_ReservationTable.Counts).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@Comment", DP_ReservationTable.Comment).SqlDbType = SqlDbType.NVarChar;
            // The system and SMS alerts each pair a Bit flag with a DateTime. Both alert dates are
            // always sent, so they must be within the SQL datetime range even when a flag is
            // false.
            this.SqlCmd.Parameters.AddWithValue("@SysAlert", DP_ReservationTable.SysAlert).SqlDbType = SqlDbType.Bit;
            this.SqlCmd.Parameters.AddWithValue("@SysAlertDate", DP_ReservationTable.SysAlertDate).SqlDbType = SqlDbType.DateTime;
            this.SqlCmd.Parameters.AddWithValue("@SMSAlert", DP_ReservationTable.SMSAlert).SqlDbType = SqlDbType.Bit;
            this.SqlCmd.Parameters.AddWithValue("@SMSAlertDate", DP_ReservationTable.SMSAlertDate).SqlDbType = SqlDbType.DateTime;

            this.SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return this.SqlCmd.Parameters["@ResId"].Value.ToString();
            return "0";
        }

        /// <summary>
        /// Adds a table under ReservationTableId. Pr_InsUp_ReservationTable returns its id as a
        /// string, so that string can be passed straight in here.
        /// </summary>
        public bool Pr_ReservationTables_Tables_Ins(string Id, string ReservationTableId, string TableId, string Comment)
        {
            Command_SP("Pr_ReservationTables_Tables_Ins");

            this.SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@ReservationTableId", ReservationTableId).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@TableId", TableId).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            return Execute();
        }

        /// <summary>
        /// Reads the details of one reservation by id.
        /// </summary>
        public DataTable Pr_Select_ReservationTable_Info(string Id)
        {
            Command_SP("Pr_Select_ReservationTable_Info");
            this.SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }

        /// <summary>
        /// Lists the tables attached to one reservation.
        /// </summary>
        public DataTable Pr_ReservationTables_Tables_Select(string ReservationTableId)
        {
            Command_SP("Pr_ReservationTables_Tables_Select");
            this.SqlCmd.Parameters.AddWithValue("@ReservationTableId", ReservationTableId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }

        /// <summary>
        /// SearchDate is sent with the date pair. The dates are always sent, so they must be valid
        /// SQL datetimes even when SearchDate is false.
        /// </summary>
        public DataTable Pr_Select_ReservationTables(bool SearchDate, DateTime FromDate, DateTime ToDate, string CustomerName, string TableName, string Comment)
        {
            Command_SP("Pr_Select_ReservationTables");

            this.SqlCmd.Parameters.AddWithValue("@SearchDate", SearchDate).SqlDbType = SqlDbType.Bit;
            this.SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            this.SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            this.SqlCmd.Parameters.AddWithValue("@CustomerName", CustomerName).SqlDbType = SqlDbType.NVarChar;
            this.SqlCmd.Parameters.AddWithValue("@TableName", TableName).SqlDbType = SqlDbType.NVarChar;
            this.SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }

        /// <summary>
        /// Deletes one reservation by id and returns Execute's flag.
        /// </summary>
        public bool Pr_Delete_ReservationTable(string Id)
        {
            Command_SP("Pr_Delete_ReservationTable");
            this.SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        /// <summary>
        /// Asks the procedure for the next table number within a hall and returns it as a
        /// DataTable, from whose rows the caller reads the value.
        /// </summary>
        public DataTable Pr_Select_NextTableNumber(string HallId)
        {
            Command_SP("Pr_Select_NextTableNumber");
            this.SqlCmd.Parameters.AddWithValue("@HallId", HallId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }

        /// <summary>
        /// Lists systems on a private connection. Unlike Pr_SelectUsers_ForLoginForm, the
        /// food-court choice comes from the argument, and Parameters.OpenFormsForFoodCourt is
        /// neither read nor reset.
        /// </summary>
        public DataTable Pr_Select_Systems(bool OpenFormsForFoodCourt)
        {
            // True selects Create_FoodCourt_Groups_ConnectionString and false selects
            // CreateConnectionString. This matches the login-form method even though the ternary
            // is written in the opposite order.
            SqlConnection SqlCn = new SqlConnection(OpenFormsForFoodCourt ? Create_FoodCourt_Groups_ConnectionString() : CreateConnectionString());
            SqlCommand SqlCmd = new SqlCommand();

            try
            {
                SqlCmd.Connection = SqlCn;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Select_Systems";
                DataTable Dt = new DataTable();
                SqlDataAdapter Da = new SqlDataAdapter();
                Da.SelectCommand = SqlCmd;
                Da.Fill(Dt);
                return Dt;
            }
            catch (Exception exp)
            {
                // The failure is logged and returned as null, as in the other two methods that
                // build their own connection.
                Application_Log.Write_To_LogFile(exp.Message, "Pr_Select_Systems", "", "0", "");
                return null;
            }
            finally
            {
                SqlCn.Close();
            }
        }

        /// <summary>
        /// Stores a printer name for one system id.
        /// </summary>
        public bool Pr_SetDefaultPrinter_ForSystemSerials(string Id, string DefaultPrinter)
        {
            Command_SP("Pr_SetDefaultPrinter_ForSystemSerials");
            this.SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@DefaultPrinter", DefaultPrinter).SqlDbType = SqlDbType.NVarChar;
            return Execute();
        }

        /// <summary>
        /// Returns the rows the procedure finds referring to a system id.
        /// </summary>
        public DataTable Pr_Select_SystemId_Refrences(string SystemId)
        {
            Command_SP("Pr_Select_SystemId_Refrences");

            this.SqlCmd.Parameters.AddWithValue("@SystemId", SystemId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }

        /// <summary>
        /// Deletes one system by id.
        /// </summary>
        public bool Pr_Delete_System(string Id)
        {
            Command_SP("Pr_Delete_System");

            this.SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        public string Pr_ChangeSystemInfo(string SourceSystemId, string DestinationSystemId)
        {
            Command_SP("Pr_ChangeSystemInfo");

            this.SqlCmd.Parameters.AddWithValue("@SourceSystemId", SourceSystemId).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@DestinationSystemId", DestinationSystemId).SqlDbType = SqlDbType.BigInt;

            this.SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return this.SqlCmd.Parameters["@ResId"].Value.ToString();
            return "0";
        }

        /// <summary>
        /// ShowAll is sent as a Bit next to the UserId and Text filters.
        /// </summary>
        public DataTable Pr_Select_Poems(string UserId, string Text, bool ShowAll)
        {
            Command_SP("Pr_Select_Poems");

            this.SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@Text", Text).SqlDbType = SqlDbType.NVarChar;
            this.SqlCmd.Parameters.AddWithValue("@ShowAll", ShowAll).SqlDbType = SqlDbType.Bit;
            return FillMethod();
        }

        /// <summary>
        /// Deletes one poem by id.
        /// </summary>
        public bool Pr_Delete_Poem(string Id)
        {
            Command_SP("Pr_Delete_Poem");

            this.SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        /// <summary>
        /// Inserts or updates a poem. Unlike the other InsUp methods here, it has no output
        /// parameter and returns only Execute's bool.
        /// </summary>
        public bool Pr_InsUp_Poem(string Id, string Text, string UserId, bool IsActive)
        {
            Command_SP("Pr_InsUp_Poem");

            this.SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@Text", Text).SqlDbType = SqlDbType.NVarChar;
            this.SqlCmd.Parameters.AddWithValue("@IsActive", IsActive).SqlDbType = SqlDbType.Bit;
            this.SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        /// <summary>
        /// Reads the factor-form-to-temp-factor mappings with no filter.
        /// </summary>
        public DataTable Pr_Select_FactorFormToTempFactor()
        {
            Command_SP("Pr_Select_FactorFormToTempFactor");
            return FillMethod();
        }

        public string Pr_InsUp_FactorFormToTempFactor(string Id, string SystemId, string UserId, string SaveUserId)
        {
            Command_SP("Pr_InsUp_FactorFormToTempFactor");
            this.SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@SystemId", SystemId).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@SaveUserId", SaveUserId).SqlDbType = SqlDbType.BigInt;

            this.SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return this.SqlCmd.Parameters["@ResId"].Value.ToString();
            return "0";
        }

        /// <summary>
        /// This delete takes the acting UserId as an argument, whereas Pr_Delete_UserGroup reads it
        /// from Parameters.UserId.
        /// </summary>
        public bool Pr_Delete_FactorFormToTempFactor(string Id, string UserId)
        {
            Command_SP("Pr_Delete_FactorFormToTempFactor");
            this.SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        public int Pr_Select_SellFactorType(string SystemId, string UserId)
        {
            Command_SP("Pr_Select_SellFactorType");
            this.SqlCmd.Parameters.AddWithValue("@SystemId", SystemId).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;

            this.SqlCmd.Parameters.AddWithValue("@ResType", 0).Direction = ParameterDirection.Output;
            // Convert.ToInt32 on a string needs the output to hold a number. A DBNull output
            // becomes an empty string, which Convert.ToInt32 rejects with a FormatException.
            if (Execute())
                return Convert.ToInt32(this.SqlCmd.Parameters["@ResType"].Value.ToString());
            return 0;
        }

        public int Pr_InsUp_ScaleWeightTare(string Id, string Title, string Weight)
        {
            Command_SP("Pr_InsUp_ScaleWeightTare");
            this.SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            this.SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            // Weight is a string sent as Decimal, so it must be numeric. The parameter name
            // @Wieght must match the procedure's parameter exactly as written.
            this.SqlCmd.Parameters.AddWithValue("@Wieght", Weight).SqlDbType = SqlDbType.Decimal;

            this.SqlCmd.Parameters.AddWithValue("@Res", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return Convert.ToInt32(this.SqlCmd.Parameters["@Res"].Value.ToString());
            return 0;
        }

        public string Pr_Check_Ins_PersonGroup(string GroupName, string Comment)
        {
            Command_SP("Pr_Check_Ins_PersonGroup");

            this.SqlCmd.Parameters.AddWithValue("@GroupName", GroupName).SqlDbType = SqlDbType.NVarChar;
            this.SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            this.SqlCmd.Parameters.AddWithValue("@RetId", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return this.SqlCmd.Parameters["@RetId"].Value.ToString();
            return "0";
        }

    }
}
