/*
 * Wraps SQL Server stored procedures for food court groups and products, online shop sending and
 * orders, print types, accounting-close documents, quick-access forms, login-time operations and
 * kiosk questions, one method each on the partial DBFunctions class. Some methods call Command_SP
 * (or Command_Text once) from the DataBase base class, add typed parameters to its SqlCmd member
 * and finish with Execute or FillMethod. The rest build their own SqlConnection and SqlCommand,
 * log any exception through Application_Log, return null or false, and close the connection in
 * finally. Save and delete methods that declare @ResId read it only after Execute succeeds.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DataAccess;
using DataAccess.DataProviders;
using LorveVik;

namespace BusinessLogic
{
    public partial class DBFunctions : DataBase
    {
        /// <summary>
        /// Removes one queued item for one online shop. Both ids arrive as strings but are bound as
        /// BigInt, so they must hold whole numbers for the conversion at execution time; the bool
        /// is whatever the base class's Execute reports.
        /// </summary>
        public bool Pr_Delete_ItemsForSend_To_OnlineShop(string Id,string OnlineShopId)
        {
            // Parameters are added only after Command_SP has named the procedure, the order every
            // shared-command method in this file keeps.
            Command_SP("Pr_Delete_ItemsForSend_To_OnlineShop");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@OnlineShopId", OnlineShopId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        /// <summary>
        /// Deletes every queued row whose MethodType equals Type with a raw SQL statement instead
        /// of a stored procedure. Because Type is an int, the interpolated text holds only its
        /// digits and a possible minus sign, e.g. Type 3 gives DELETE FROM
        /// dbo.ItemsForSend_To_OnlineShop WHERE MethodType = 3.
        /// </summary>
        public bool ClearList_ItemsForSend_To_OnlineShop(int Type)
        {
            Command_Text($"DELETE FROM dbo.ItemsForSend_To_OnlineShop WHERE MethodType = {Type}");
            return Execute();
        }
        /// <summary>
        /// Marks the last send for one setting type and online shop; OnlineShopId is a string bound
        /// as BigInt, so it must be numeric.
        /// </summary>
        public bool Pr_Up_LastSendData(int SettingType,string OnlineShopId)
        {
            Command_SP("Pr_Up_LastSendData");
            SqlCmd.Parameters.AddWithValue("@SettingType", SettingType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@OnlineShopId", OnlineShopId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        /// <summary>
        /// Reads the online menu products into a DataTable on a dedicated connection instead of the
        /// shared SqlCmd. The connection is never opened explicitly because SqlDataAdapter.Fill
        /// opens a closed connection itself and closes it afterwards. Any exception is logged and
        /// null is returned, so callers must test for null before reading rows.
        /// </summary>
        public DataTable Pr_Select_OnlineMenuProduct()
        {
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand SDCmd = new SqlCommand();
            try
            {
                SDCmd.Connection = SqlCon;
                SDCmd.CommandType = CommandType.StoredProcedure;
                SDCmd.CommandText = "Pr_Select_OnlineMenuProduct";
                DataTable DT = new DataTable();
                SqlDataAdapter SDA = new SqlDataAdapter { SelectCommand = SDCmd };
                SDA.Fill(DT);
                return DT;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_OnlineMenuProduct", "", "0", "");
                return null;
            }
            finally
            {
                SqlCon.Close();
            }
        }
        /// <summary>
        /// Runs the procedure with no parameters and reports true as soon as ExecuteNonQuery
        /// returns without throwing; the affected-row count is ignored, so true does not prove that
        /// any row changed.
        /// </summary>
        public bool Pr_Up_DisableOnlineMenuSetting()
        {
            bool Result = false;
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand SDCmd = new SqlCommand();
            try
            {
                SDCmd.Connection = SqlCon;
                SDCmd.CommandType = CommandType.StoredProcedure;
                SDCmd.CommandText = "Pr_Up_DisableOnlineMenuSetting";
                // ExecuteNonQuery, unlike Fill, needs an already open connection, so Open must
                // precede it.
                SqlCon.Open();
                SDCmd.ExecuteNonQuery();
                Result = true;
            }
            catch (Exception ex)
            {
                Result = false;
                // This failure path logs both the message and the stack trace, and Result stays
                // false.
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Up_DisableOnlineMenuSetting", ex.StackTrace, "0", "");
            }
            finally
            {
                SqlCon.Close();
            }
            return Result;
        }
        /// <summary>
        /// Lists food court groups filtered by Id, CallCenterStatus and an optional search text
        /// that defaults to empty. Id and CallCenterStatus are strings bound as BigInt and Int, so
        /// each must parse as a number; the table comes from the base class's FillMethod.
        /// </summary>
        public DataTable Pr_Select_FoodCourt_Groups(string Id, string CallCenterStatus,string Text = "")
        {
            Command_SP("Pr_Select_FoodCourt_Groups");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@CallCenterStatus", CallCenterStatus).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Search", Text).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }
        public string Pr_InsUp_FoodCourt_Groups(FoodCourt_Groups Data)
        {
            Command_SP("Pr_InsUp_FoodCourt_Groups");
            SqlCmd.Parameters.AddWithValue("@Id", Data.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PackNumber", Data.PackNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@GroupName", Data.GroupName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@AdminName", Data.AdminName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Phone", Data.Phone).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ServerIP", Data.ServerIP).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@DatabaseName", Data.DatabaseName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SqlInstanceName", Data.SqlInstanceName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@BackupDataBaseName", Data.BackupDataBaseName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", Data.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@GroupTitle", Data.GroupTitle).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@RentPrecent", Data.RentPrecent).SqlDbType = SqlDbType.Decimal;
            // @ResId is created from the value 0, so SqlClient infers an Int type; it has to exist
            // before Execute so the procedure can fill it. On failure the method returns the
            // string "0", which a caller cannot tell apart from a procedure that wrote 0.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }
        public string Pr_Delete_FoodCourt_Groups(string Id, string UserId)
        {
            Command_SP("Pr_Delete_FoodCourt_Groups");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }
        /// <summary>
        /// Searches food court products. The free-text CodeName is split into at most four words
        /// passed as separate parameters, alongside the specific Code, Name, Barcode, group, branch
        /// and Comment filters.
        /// </summary>
        public DataTable Pr_Select_FoodCourt_Products(string CodeName, string Code, string Name, string Barcode, string SelectedGroupId, string Comment,string SelectedBranchId)
        {
            string Text = "";
            string CodeName1 = "";
            string CodeName2 = "";
            string CodeName3 = "";
            string CodeName4 = "";
            // CodeName must not be null: Trim runs outside the try block, so a null argument
            // throws to the caller before any command is prepared.
            Text = CodeName.Trim();
            // Text with no space goes whole into CodeName1 and leaves the other three empty, so an
            // empty or all-space CodeName sends four empty strings.
            if (Text.Contains(" "))
            {
                // Splitting on a single space keeps empty entries, so repeated spaces shift later
                // words: "chicken  burger" with two spaces gives CodeName1 "chicken", CodeName2 ""
                // and CodeName3 "burger". Words after the fourth are dropped, e.g. "a b c d e"
                // sends a, b, c and d.
                string[] words = Text.Split(' ');
                try
                {
                    // Each index is guarded by a length check, so a shorter word list just leaves
                    // the remaining CodeName variables empty.
                    if (words.Length >= 1)
                        CodeName1 = words[0];
                    if (words.Length >= 2)
                        CodeName2 = words[1];
                    if (words.Length >= 3)
                        CodeName3 = words[2];
                    if (words.Length >= 4)
                        CodeName4 = words[3];
                }
                catch
                {
                    CodeName1 = Text;
                }
            }
            else
                CodeName1 = Text;
            Command_SP("Pr_Select_FoodCourt_Products");
            SqlCmd.Parameters.AddWithValue("@CodeName1", CodeName1).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CodeName2", CodeName2).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CodeName3", CodeName3).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CodeName4", CodeName4).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Code", Code).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Name", Name).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Barcode", Barcode).SqlDbType = SqlDbType.NVarChar;
            // The group and branch selections are bound as NVarChar, not BigInt, so they reach the
            // procedure as text.
            SqlCmd.Parameters.AddWithValue("@SelectedGroupId", SelectedGroupId).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SelectedBranchId", SelectedBranchId).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }
        /// <summary>
        /// Reads the products to send to a branch on its own connection. FoodCourtGroupId and Type
        /// are strings bound as BigInt and SendTypePrice a string bound as Int, so each must hold a
        /// number; any error, including a failed conversion, is logged and turned into null.
        /// </summary>
        public DataTable Pr_Select_Product_ForSendToBranch(int SelectType, string FoodCourtGroupId, string SendTypePrice, string Type)
        {
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand SDCmd = new SqlCommand();
            try
            {
                SDCmd.Connection = SqlCon;
                SDCmd.CommandType = CommandType.StoredProcedure;
                SDCmd.CommandText = "Pr_Select_Product_ForSendToBranch";
                SDCmd.Parameters.AddWithValue("@SelectType", SelectType).SqlDbType = SqlDbType.Int;
                SDCmd.Parameters.AddWithValue("@FoodCourtGroupId", FoodCourtGroupId).SqlDbType = SqlDbType.BigInt;
                SDCmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.BigInt;
                SDCmd.Parameters.AddWithValue("@SendTypePrice", SendTypePrice).SqlDbType = SqlDbType.Int;
                DataTable DT = new DataTable();
                SqlDataAdapter SDA = new SqlDataAdapter { SelectCommand = SDCmd };
                SDA.Fill(DT);
                return DT;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_Product_ForSendToBranch", "", "0", "");
                return null;
            }
            finally
            {
                SqlCon.Close();
            }
        }
        /// <summary>
        /// Records that the item given by RefType and RefId was sent to a food court group. The
        /// connection is opened explicitly for ExecuteNonQuery; any exception, including a failed
        /// conversion of the string ids to BigInt, is logged with its stack trace and reported as
        /// false.
        /// </summary>
        public bool Pr_InsUp_FoodCourt_SendedItems(int RefType,string RefId, string FoodCourt_GroupId, string UserId)
        {
            SqlCommand SDCmd = new SqlCommand();
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            try
            {
                SDCmd.Connection = SqlCon;
                SDCmd.CommandType = CommandType.StoredProcedure;
                SDCmd.CommandText = "Pr_InsUp_FoodCourt_SendedItems";
                SDCmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.Int;
                SDCmd.Parameters.AddWithValue("@RefId", RefId).SqlDbType = SqlDbType.BigInt;
                SDCmd.Parameters.AddWithValue("@FoodCourt_GroupId", FoodCourt_GroupId).SqlDbType = SqlDbType.BigInt;
                SDCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
                SqlCon.Open();
                SDCmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_FoodCourt_SendedItems", ex.StackTrace, "0", "");
                return false;
            }
            finally
            {
                SqlCon.Close();
            }
        }
        /// <summary>
        /// Runs Pr_Check_OldPaymentsData for Type and returns its rows, or null after logging if
        /// the call throws; Fill handles opening the connection.
        /// </summary>
        public DataTable Pr_Check_OldPaymentsData(int Type)
        {
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand SDCmd = new SqlCommand();
            try
            {
                SDCmd.Connection = SqlCon;
                SDCmd.CommandType = CommandType.StoredProcedure;
                SDCmd.CommandText = "Pr_Check_OldPaymentsData";
                SDCmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.Int;

                DataTable DT = new DataTable();
                SqlDataAdapter SDA = new SqlDataAdapter { SelectCommand = SDCmd };
                SDA.Fill(DT);
                return DT;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Check_OldPaymentsData", "", "0", "");
                return null;
            }
            finally
            {
                SqlCon.Close();
            }
        }
        /// <summary>
        /// Returns the print types for PrintType, with AddSelectItem passed as an Int whose effect
        /// the procedure decides; null after logging on failure.
        /// </summary>
        public DataTable Pr_Select_PrintTypes(int PrintType,int AddSelectItem)
        {
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand SDCmd = new SqlCommand();
            try
            {
                SDCmd.Connection = SqlCon;
                SDCmd.CommandType = CommandType.StoredProcedure;
                SDCmd.CommandText = "Pr_Select_PrintTypes";
                SDCmd.Parameters.AddWithValue("@PrintType", PrintType).SqlDbType = SqlDbType.Int;
                SDCmd.Parameters.AddWithValue("@AddSelectItem", AddSelectItem).SqlDbType = SqlDbType.Int;
                DataTable DT = new DataTable();
                SqlDataAdapter SDA = new SqlDataAdapter { SelectCommand = SDCmd };
                SDA.Fill(DT);
                return DT;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_PrintTypes", "", "0", "");
                return null;
            }
            finally
            {
                SqlCon.Close();
            }
        }
        public string Pr_InsUp_PrintTypes(PrintTypeItems Data)
        {
            Command_SP("Pr_InsUp_PrintTypes");
            SqlCmd.Parameters.AddWithValue("@Id", Data.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PrintType", Data.PrintType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PrintTitle", Data.PrintTitle).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PrintFile", Data.PrintFile).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PrintTypeStatus", Data.PrintTypeStatus).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }
        public string Pr_Delete_PrintTypes(string Id, string UserId)
        {
            Command_SP("Pr_Delete_PrintTypes");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }
        /// <summary>
        /// Lists accounting-close documents without any filter through the shared command.
        /// </summary>
        public DataTable Pr_Select_CloseAccountingDocs()
        {
            Command_SP("Pr_Select_CloseAccountingDocs");
            return FillMethod();
        }
        /// <summary>
        /// Adds an accounting-close entry up to ToDate. ToDate is bound as SQL DateTime, whose
        /// range is narrower than .NET DateTime, so a value such as DateTime.MinValue is rejected
        /// when the command runs.
        /// </summary>
        public bool Pr_Ins_CloseAccountingDocs(DateTime ToDate,string UserId,string Description)
        {
            Command_SP("Pr_Ins_CloseAccountingDocs");
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Description", Description).SqlDbType = SqlDbType.NVarChar;
            return Execute();
        }
        /// <summary>
        /// Removes an accounting-close entry identified by Id, also passing ToDate and UserId to
        /// the procedure; the bool is Execute's result.
        /// </summary>
        public bool Pr_Del_CloseAccountingDocs(string Id, DateTime ToDate, string UserId)
        {
            Command_SP("Pr_Del_CloseAccountingDocs");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        /// <summary>
        /// Reads quick-access forms for UserId; ShowAllUser is bound as a Bit and its effect on the
        /// rows is decided by the procedure.
        /// </summary>
        public DataTable Pr_Select_QuickAccessForms_ForUsers(string UserId,bool ShowAllUser)
        {
            Command_SP("Pr_Select_QuickAccessForms_ForUsers");
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ShowAllUser", ShowAllUser).SqlDbType = SqlDbType.Bit;
            return FillMethod();
        }
        /// <summary>
        /// Saves quick-access forms. PartId is an int sent as BigInt, and ProjectFormIds is a
        /// single NVarChar string, so several form ids travel together in whatever delimited form
        /// the procedure parses.
        /// </summary>
        public bool Pr_Ins_QuickAccessForms(int PartId,string SaveUserId,string UserId,string ProjectFormIds)
        {
            Command_SP("Pr_Ins_QuickAccessForms");
            SqlCmd.Parameters.AddWithValue("@PartId", PartId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SaveUserId", SaveUserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProjectFormIds", ProjectFormIds).SqlDbType = SqlDbType.NVarChar;
            return Execute();
        }
        /// <summary>
        /// Deletes quick-access entries whose ids are all packed into the one NVarChar Ids string.
        /// </summary>
        public bool Pr_Delete_QuickAccessForms(string Ids)
        {
            Command_SP("Pr_Delete_QuickAccessForms");
            SqlCmd.Parameters.AddWithValue("@Ids", Ids).SqlDbType = SqlDbType.NVarChar;
            return Execute();
        }
        /// <summary>
        /// Fetches new online shop orders for a reminder to UserId on a dedicated connection. Here
        /// UserId is bound as NVarChar, while the temp-factor reminder below binds it as BigInt;
        /// any exception is logged and null is returned.
        /// </summary>
        public DataTable Pr_Select_OnlineShopNewOrders_ForReminderToUser(string UserId)
        {
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand SDCmd = new SqlCommand();
            try
            {
                SDCmd.Connection = SqlCon;
                SDCmd.CommandType = CommandType.StoredProcedure;
                SDCmd.CommandText = "Pr_Select_OnlineShopNewOrders_ForReminderToUser";
                SDCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.NVarChar;
                DataTable DT = new DataTable();
                SqlDataAdapter SDA = new SqlDataAdapter { SelectCommand = SDCmd };
                SDA.Fill(DT);
                return DT;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_OnlineShopNewOrders_ForReminderToUser", "", "0", "");
                return null;
            }
            finally
            {
                SqlCon.Close();
            }
        }
        /// <summary>
        /// Same read pattern as the online shop reminder, but UserId is bound as BigInt, so a
        /// non-numeric value fails during Fill and yields null.
        /// </summary>
        public DataTable Pr_Select_TempFactorsNewOrders_ForReminderToUser(string UserId)
        {
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand SDCmd = new SqlCommand();
            try
            {
                SDCmd.Connection = SqlCon;
                SDCmd.CommandType = CommandType.StoredProcedure;
                SDCmd.CommandText = "Pr_Select_TempFactorsNewOrders_ForReminderToUser";
                SDCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
                DataTable DT = new DataTable();
                SqlDataAdapter SDA = new SqlDataAdapter { SelectCommand = SDCmd };
                SDA.Fill(DT);
                return DT;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_TempFactorsNewOrders_ForReminderToUser", "", "0", "");
                return null;
            }
            finally
            {
                SqlCon.Close();
            }
        }
        /// <summary>
        /// Saves order log entries for the orders listed in the OrderIds text, for UserId. It opens
        /// the connection itself for ExecuteNonQuery and returns true once the call completes, or
        /// false after logging the message.
        /// </summary>
        public bool Pr_Save_OnlineShop_OrderLogs(string OrderIds, string UserId)
        {
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand SDCmd = new SqlCommand();
            try
            {
                SDCmd.Connection = SqlCon;
                SDCmd.CommandType = CommandType.StoredProcedure;
                SDCmd.CommandText = "Pr_Save_OnlineShop_OrderLogs";
                SDCmd.Parameters.AddWithValue("@OrderIds", OrderIds).SqlDbType = SqlDbType.NVarChar;
                SDCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
                SqlCon.Open();
                SDCmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Save_OnlineShop_OrderLogs", "", "0", "");
                return false;
            }
            finally
            {
                SqlCon.Close();
            }
        }
        /// <summary>
        /// Runs the pre-login operations and returns every result set the procedure produces, each
        /// as its own table in the DataSet in the order the procedure emits them; null after
        /// logging on failure.
        /// </summary>
        public DataSet Pr_Operation_BeforShowLogin(bool IsServer,int SoftwareType,string UserId,string SystemId)
        {
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand SDCmd = new SqlCommand();
            try
            {
                SDCmd.Connection = SqlCon;
                SDCmd.CommandType = CommandType.StoredProcedure;
                // Raises the timeout to 120 seconds, four times the SqlCommand default of 30, so a
                // slow procedure is not cut off; running past that still throws, which is logged
                // and returned as null.
                SDCmd.CommandTimeout = 120;
                SDCmd.CommandText = "Pr_Operation_BeforShowLogin";
                SDCmd.Parameters.AddWithValue("@IsServer", IsServer).SqlDbType = SqlDbType.Bit;
                SDCmd.Parameters.AddWithValue("@SoftwareType", SoftwareType).SqlDbType = SqlDbType.Int;
                SDCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
                SDCmd.Parameters.AddWithValue("@SystemId", SystemId).SqlDbType = SqlDbType.BigInt;

                DataSet DT = new DataSet();
                SqlDataAdapter SDA = new SqlDataAdapter { SelectCommand = SDCmd };
                SDA.Fill(DT);
                return DT;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Operation_BeforShowLogin", "", "0", "");
                return null;
            }
            finally
            {
                SqlCon.Close();
            }
        }
        /// <summary>
        /// Runs the post-login operations for UserId, Date and SystemId, sending SystemInfo as
        /// text, and returns all result sets as a DataSet or null after logging; it keeps the
        /// default command timeout.
        /// </summary>
        public DataSet Pr_Operation_AfterLogin(string UserId,DateTime Date,string SystemId,string SystemInfo)
        {
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand SDCmd = new SqlCommand();
            try
            {
                SDCmd.Connection = SqlCon;
                SDCmd.CommandType = CommandType.StoredProcedure;
                SDCmd.CommandText = "Pr_Operation_AfterLogin";
                SDCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
                SDCmd.Parameters.AddWithValue("@Date", Date).SqlDbType = SqlDbType.DateTime;
                SDCmd.Parameters.AddWithValue("@SystemId", SystemId).SqlDbType = SqlDbType.BigInt;
                SDCmd.Parameters.AddWithValue("@SystemInfo", SystemInfo).SqlDbType = SqlDbType.NVarChar;

                DataSet DT = new DataSet();
                SqlDataAdapter SDA = new SqlDataAdapter { SelectCommand = SDCmd };
                SDA.Fill(DT);
                return DT;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Operation_AfterLogin", "", "0", "");
                return null;
            }
            finally
            {
                SqlCon.Close();
            }
        }
        /// <summary>
        /// Reads details of one product once it is picked, using ProductId as BigInt plus name and
        /// group text; null after logging on failure.
        /// </summary>
        public DataTable Pr_SelectProductInfo_AfterSelect(string ProductId,string ProductName,string ProductGroup)
        {
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand SDCmd = new SqlCommand();
            try
            {
                SDCmd.Connection = SqlCon;
                SDCmd.CommandType = CommandType.StoredProcedure;
                SDCmd.CommandText = "Pr_SelectProductInfo_AfterSelect";
                SDCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
                SDCmd.Parameters.AddWithValue("@ProductName", ProductName).SqlDbType = SqlDbType.NVarChar;
                SDCmd.Parameters.AddWithValue("@ProductGroup", ProductGroup).SqlDbType = SqlDbType.NVarChar;

                DataTable DT = new DataTable();
                SqlDataAdapter SDA = new SqlDataAdapter { SelectCommand = SDCmd };
                SDA.Fill(DT);
                return DT;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_SelectProductInfo_AfterSelect", "",  "0", "");
                return null;
            }
            finally
            {
                SqlCon.Close();
            }
        }
        /// <summary>
        /// Looks up a main reference id for an item; RefType and ItemId are strings bound as Int
        /// and BigInt, so both must be numeric.
        /// </summary>
        public DataTable Pr_Get_MainRefId_ByItemId(string RefType,string ItemId)
        {
            Command_SP("Pr_Get_MainRefId_ByItemId");
            SqlCmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ItemId", ItemId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        /// <summary>
        /// Lists the questions configured for one kiosk through the shared command.
        /// </summary>
        public DataTable Pr_Select_Kiosk_Questions(string Kiosk_Id)
        {
            Command_SP("Pr_Select_Kiosk_Questions");
            SqlCmd.Parameters.AddWithValue("@Kiosk_Id", Kiosk_Id).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        public string Pr_InsUp_Kiosk_Questions(Kiosk_Questions_Items Data)
        {
            Command_SP("Pr_InsUp_Kiosk_Questions");
            SqlCmd.Parameters.AddWithValue("@Id", Data.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Data.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ShowTime", Data.ShowTime).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@KioskType", Data.KioskType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@CheckType", Data.CheckType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@MenuGroupId", Data.MenuGroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@MessageText", Data.MessageText).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@IsActive", Data.IsActive).SqlDbType = SqlDbType.Bit;
            // Data.Kiosk_Id is bound under the name @Kios_Id; SQL Server matches stored procedure
            // arguments by name, so this spelling must equal the procedure's declared parameter.
            SqlCmd.Parameters.AddWithValue("@Kios_Id", Data.Kiosk_Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }
        public bool Pr_Delete_Kiosk_Questions(string Id, string UserId)
        {
            Command_SP("Pr_Delete_Kiosk_Questions");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        /// <summary>
        /// Deletes a kiosk factor setting on a dedicated connection, opened explicitly for
        /// ExecuteNonQuery; returns true when the call completes and false after logging.
        /// </summary>
        public bool Pr_Del_KioskFactorSettings(string id, string UserId)
        {
            bool Result = false;
            SqlConnection SqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand SDCmd = new SqlCommand();
            try
            {
                SDCmd.Connection = SqlCon;
                SDCmd.CommandType = CommandType.StoredProcedure;
                SDCmd.CommandText = "Pr_Del_KioskFactorSettings";
                SDCmd.Parameters.AddWithValue("@id", id).SqlDbType = SqlDbType.BigInt;
                SDCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
                SqlCon.Open();
                SDCmd.ExecuteNonQuery();
                Result = true;
            }
            catch (Exception ex)
            {
                Result = false;
                // The third log field carries the id instead of a stack trace, e.g. id "42" is
                // logged as Id=42.
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Del_KioskFactorSettings","Id=" + id, "0", "");
            }
            finally
            {
                SqlCon.Close();
            }
            return Result;
        }
    }
}
