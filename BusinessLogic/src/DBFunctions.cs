/*
 * Wraps SQL Server calls for the business layer: most public methods run ad hoc SQL or a named
 * stored procedure and return a DataTable, a bool or a string result code. Two styles coexist.
 * Many methods load the base class's shared SqlCmd through Command_SP or Command_Text and finish
 * with Execute or FillMethod. Others build their own SqlConnection and SqlCommand, pick a
 * connection string (main, master or food-court groups) and close the connection in finally. The
 * static Parameters.RunScript_Type is set before some shared-command calls and put back to 0
 * afterwards, and caught errors are written to Application_Log and turned into null, false or a
 * code.
 */
using DataAccess;
using System;
using System.Data;
using System.Data.SqlClient;
using PublicFunctions;
using LorveVik;
using DataAccess.DataProviders;

namespace BusinessLogic
{
    public partial class DBFunctions : DataBase
    {
        /// <summary>
        /// Runs CommandText on the shared command, as a stored procedure name when SP_Text is true
        /// and as plain SQL otherwise, and fills a fresh DataTable kept in the inherited dtResult.
        /// After logging any exception it returns null rather than an empty table, so callers must
        /// null-check.
        /// </summary>
        public DataTable Run_Query(string CommandText, bool SP_Text = false)
        {
            try
            {
                // When the global food-court flag is on, RunScript_Type is set to 9 before the
                // command is prepared. The finally block resets it to 0 whether or not the query
                // throws, so the value does not carry into later calls.
                if (Parameters.OpenFormsForFoodCourt) Parameters.RunScript_Type = 9;
                if (SP_Text) Command_SP(CommandText); else Command_Text(CommandText);
                // SqlDataAdapter.Fill opens the command's connection if it is closed and returns
                // it to its previous state afterwards, so no explicit Open is needed here.
                daExecute = new SqlDataAdapter(SqlCmd);
                dtResult = new DataTable();
                daExecute.Fill(dtResult);
                return dtResult;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Error in run query.", "DBFunctions:Run_Query With Command : " + CommandText, "0");
                return null;
            }
            finally { Parameters.RunScript_Type = 0; }
        }

        /// <summary>
        /// Same flow as Run_Query but for statements without a result set. The result is whatever
        /// Execute reports, and false when an exception escapes it.
        /// </summary>
        public bool Run_NoOut_Query(string CommandText, bool SP_Text = false)
        {
            try
            {
                if (Parameters.OpenFormsForFoodCourt) Parameters.RunScript_Type = 9;
                if (SP_Text) Command_SP(CommandText); else Command_Text(CommandText);
                return Execute();
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Error in run query.", "DBFunctions:Run_NoOut_Query With Command : " + CommandText, "0");
                return false;
            }
            finally { Parameters.RunScript_Type = 0; }
        }

        /// <summary>
        /// Runs one statement on a dedicated connection instead of the shared command.
        /// TypeConnection 0 selects CreateConnectionString and any other value selects
        /// CreateMasterConnectionString. Returns true once ExecuteNonQuery completes and false
        /// after logging an error; the connection is closed in finally in both cases.
        /// </summary>
        public bool Run_NoOut_Query_WithConnection(string CommandText, bool SP_Text, int TypeConnection)
        {
            SqlConnection conn = new SqlConnection(TypeConnection == 0 ? CreateConnectionString() : CreateMasterConnectionString());
            try
            {
                conn.Open();
                // This local SqlCmd hides the inherited member of the same name, so the method
                // leaves the shared command and its parameters untouched.
                System.Data.SqlClient.SqlCommand SqlCmd = new System.Data.SqlClient.SqlCommand(CommandText, conn);
                SqlCmd.CommandType = SP_Text ? CommandType.StoredProcedure : CommandType.Text;
                // 300 seconds is ten times SqlCommand's 30-second default, which gives
                // long-running statements room to finish.
                SqlCmd.CommandTimeout = 300;
                SqlCmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Error in run Command. CommandText=" + CommandText, "DBFunctions::Run_NoOut_Query_WithConnection", "0");
                return false;
            }
            finally { conn.Close(); }
        }

        public DataTable Select_DataBase_List()
        {
            // Lists every database on the server from master.sys.databases through Run_Query, so a
            // failure yields null.
            return Run_Query("SELECT name FROM master.sys.databases", false);
        }

        public bool Check_Connect_DB()
        {
            // Chooses between the two base-class connectivity checks from the global food-court
            // flag.
            if (Parameters.OpenFormsForFoodCourt) return Check_Connect_FoodCourt_Groups_Database(); else return Check_Connect_Database();
        }

        public DataTable Pr_Select_ProductWieght(String ProductId)
        {
            Command_SP("Pr_Select_ProductWieght");
            // The string ProductId is sent typed as BigInt, so it must hold a whole number; the
            // conversion happens when the command executes.
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }

        public bool Check_Connect_To_FoodCourt_Main_DB()
        {
            return Check_Connect_FoodCourt_Main_Database();
        }

        public bool Check_Connect_OnlineScale_DB(int ScaleType)
        {
            return Check_Connect_OnlineScale_Database(ScaleType);
        }

        /// <summary>
        /// Takes the food-court choice as an argument instead of reading Parameters, so the caller
        /// decides whether the groups database is queried. Returns that database's
        /// sys.database_files rows, or null after logging.
        /// </summary>
        public DataTable Select_DatabaseFiles(bool OpenFormsForFoodCourt)
        {
            string connectionString = CreateConnectionString();
            if (OpenFormsForFoodCourt) connectionString = Create_FoodCourt_Groups_ConnectionString();
            SqlConnection con = new SqlConnection(connectionString);
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = con;
                Cmd.CommandType = CommandType.Text;
                Cmd.CommandText = "select * from sys.database_files";
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = Cmd;
                // Fill opens and closes the connection itself; the Close in finally still runs if
                // Fill throws.
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex) { Application_Log.Write_To_LogFile(ex.Message, "Select_DatabaseFiles", "", "0"); return null; }
            finally { con.Close(); }
        }

        /// <summary>
        /// Reads a backup's file list with RESTORE FILELISTONLY and reports, through the ref
        /// arguments, a name and directory for the data file (Type "D") and the log file (Type
        /// "L"). Returns true even when no rows come back, and then the ref values keep whatever
        /// the caller passed in. Returns false after logging an error.
        /// </summary>
        public bool Pr_Get_DatabaseBackup_File_Info(string BackupPath, ref string DataFilePath, ref string DataFileName, ref string LogFilePath, ref string LogFileName)
        {
            SqlCommand Cmd = new SqlCommand();
            SqlConnection con = new SqlConnection(CreateConnectionString());
            try
            {
                Cmd.Connection = con;
                Cmd.CommandType = CommandType.Text; ;
                Cmd.CommandText = "RESTORE FILELISTONLY FROM DISK=@BackupPath";
                // BackupPath is passed as a parameter, so the path is never spliced into the
                // RESTORE text.
                Cmd.Parameters.AddWithValue("@BackupPath", BackupPath).SqlDbType = SqlDbType.NVarChar;
                con.Open();
                SqlDataReader reader = Cmd.ExecuteReader();
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        // In SQL Server's FILELISTONLY output, column 0 is the logical file name,
                        // column 1 the physical path and column 2 the type. So the "Name" results
                        // get the logical name and the "Path" results get the physical file's
                        // directory. For example, a row (MyDb, C:\Data\MyDb.mdf, D) gives
                        // DataFileName "MyDb" and DataFilePath "C:\Data".
                        string PhysicalName = reader.GetString(0);
                        string CgPhysicalName = reader.GetString(1);
                        string Type = reader.GetString(2);

                        // Rows of any other type are skipped; if several rows share a type, the
                        // last one read wins.
                        if (Type == "D")
                        {
                            DataFileName = PhysicalName;
                            DataFilePath = System.IO.Path.GetDirectoryName(CgPhysicalName);
                        }
                        else if (Type == "L")
                        {
                            LogFileName = PhysicalName;
                            LogFilePath = System.IO.Path.GetDirectoryName(CgPhysicalName);
                        }
                    }
                }
                reader.Close();
                return true;
            }
            catch (Exception ex) { Application_Log.Write_To_LogFile(ex.Message, "Pr_Get_DatabaseBackup_File_Info", "", "0"); return false; }
            finally { con.Close(); }
        }

        /// <summary>
        /// Six filter values go to the procedure with the SQL types shown; the matching logic lives
        /// entirely in Pr_Select_PayReciveMoneys, and FillMethod builds the returned table.
        /// </summary>
        public DataTable Pr_Select_PayReciveMoneys(int Type, string PersonName, string PayType, string Comment, DateTime FromDate, DateTime ToDate)
        {
            Command_SP("Pr_Select_PayReciveMoneys");
            SqlCmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PersonName", PersonName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PayType", PayType).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;

            return FillMethod();
        }

        public String Pr_InsUp_Remainders(String Id, String Title, String Comment, DateTime Date, String Hour, String Priority)
        {
            Command_SP("Pr_InsUp_Remainders");
            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            // Id is a string sent as BigInt, so it must be numeric.
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Date", Date).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@Hour", Hour).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Priority", Priority).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            // AddWithValue with 0 makes an Int output parameter; its Value is read only after
            // Execute reports success.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            if (Execute()) return SqlCmd.Parameters["@ResId"].Value.ToString(); else return "0";
        }

        public bool Pr_Del_Remainders(String Id)
        {
            Command_SP("Pr_Del_Remainders");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        public DataTable Pr_Select_VisibleCircle_Remainders(DateTime FromDate, DateTime ToDate)
        {
            Command_SP("Pr_Select_VisibleCircle_Remainders");
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;

            return FillMethod();
        }

        /// <summary>
        /// Unlike the Command_SP methods, this opens its own connection to the main database. The
        /// default Id "0" reaches the procedure as BigInt 0. Returns null after logging on failure.
        /// </summary>
        public DataTable Pr_Select_Remainders(DateTime Date, String Id = "0")
        {
            SqlConnection Con = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Con;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_Remainders";
                Cmd.Parameters.AddWithValue("@Date", Date).SqlDbType = SqlDbType.DateTime;
                Cmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;

                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = Cmd;
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex) { Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_Remainders", "", "0"); return null; }
            finally { Con.Close(); }
        }

        public DataTable Pr_Select_SettingItems_ForMobile()
        {
            Command_SP("Pr_Select_SettingItems_ForMobile");
            return FillMethod();
        }

        public DataTable Pr_Select_SettingItems_Tempfactorsettings()
        {
            Command_SP("Pr_Select_SettingItems_Tempfactorsettings");
            return FillMethod();
        }

        /// <summary>
        /// Where is appended verbatim after one space, so it must be a complete clause. For
        /// example, Where = "WHERE t_staffID = 5" yields "SELECT t_staffID AS Id, t_name AS Name
        /// FROM dbo.staff WHERE t_staffID = 5". A null or empty Where returns every staff row.
        /// </summary>
        public DataTable Select_User_ForCombo(String Where)
        {
            string CommandText = "SELECT t_staffID AS Id, t_name AS Name FROM dbo.staff";
            if (!string.IsNullOrEmpty(Where)) CommandText += " " + Where;
            return Run_Query(CommandText, false);
        }

        public DataTable Pr_Select_Drivers(String Id, bool OpenFormsForFoodCourt, String Search = "")
        {
            SqlConnection Con = new SqlConnection(OpenFormsForFoodCourt ? Create_FoodCourt_Groups_ConnectionString() : CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Con;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_Drivers";
                Cmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@Search", Search).SqlDbType = SqlDbType.NVarChar;

                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = Cmd;
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex) { Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_Drivers", "", "0"); return null; }
            finally { Con.Close(); }
        }

        public DataTable Pr_Select_ProductGroups_Kiosk(String GroupNums)
        {
            Command_SP("Pr_Select_ProductGroups_Kiosk");
            SqlCmd.Parameters.AddWithValue("@GroupNums", GroupNums).SqlDbType = SqlDbType.NVarChar;
            DataTable dt = FillMethod();
            return dt;
        }

        public DataTable Pr_Select_WelvetoCoffee_Product_by_GroupId(Int32 ProductGroupId, Int32 SortBy)
        {
            Command_SP("Pr_Select_WelvetoCoffee_Product_by_GroupId");
            SqlCmd.Parameters.AddWithValue("@ProductGroupId", ProductGroupId).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@SortBy", SortBy).SqlDbType = SqlDbType.Int;
            return FillMethod();
        }

        /// <summary>
        /// Maps a DP_PayReciveItems record onto the procedure's parameters, taking the user from
        /// Parameters.UserId rather than from the record, and returns Execute's result.
        /// </summary>
        public bool Pr_InsUp_PayReciveMoneys(DP_PayReciveItems DP_Items)
        {
            Command_SP("Pr_InsUp_PayReciveMoneys");

            SqlCmd.Parameters.AddWithValue("@Id", DP_Items.Id).SqlDbType = SqlDbType.BigInt;
            // Type is sent as TinyInt, so its value must fit in 0–255.
            SqlCmd.Parameters.AddWithValue("@Type", DP_Items.Type).SqlDbType = SqlDbType.TinyInt;
            SqlCmd.Parameters.AddWithValue("@Date", DP_Items.Date).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@PersonType", DP_Items.PersonType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PersonId", DP_Items.PersonId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Amount", DP_Items.Amount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", DP_Items.Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PayType", DP_Items.PayType).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }

        public DataTable Pr_Select_Products_Barcode(String Barcode)
        {
            Command_SP("Pr_Select_Products_Barcode");
            SqlCmd.Parameters.AddWithValue("@Barcode", Barcode).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }

        /// <summary>
        /// Own-connection query against the main or food-court groups database, returning null
        /// after logging on failure. FactorStatus arrives as a string but is sent typed Int, so it
        /// must hold a whole number.
        /// </summary>
        public DataTable Pr_Select_DriverFactors(DateTime FromDate, DateTime ToDate, Int32 DriverStatus, Int64 DriverId, Int32 PayStatus, Int32 FactorType, String FactorStatus, bool OpenFormsForFoodCourt)
        {
            SqlConnection Con = new SqlConnection(OpenFormsForFoodCourt ? Create_FoodCourt_Groups_ConnectionString() : CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Con;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_DriverFactors";
                Cmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
                Cmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
                Cmd.Parameters.AddWithValue("@DriverStatus", DriverStatus).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@DriverId", DriverId).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@PayStatus", PayStatus).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@FactorType", FactorType).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@FactorStatus", FactorStatus).SqlDbType = SqlDbType.Int;

                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = Cmd;
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex) { Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_DriverFactors", "", "0"); return null; }
            finally { Con.Close(); }
        }

        /// <summary>
        /// Uses its own connection and returns true once ExecuteNonQuery finishes, false after
        /// logging. OrderId is sent as NVarChar, while the PeykId and UserId strings are sent as
        /// BigInt and must be numeric.
        /// </summary>
        public bool Pr_SavePeykForFactor(String OrderId, String PeykId, String UserId, bool OpenFormsForFoodCourt)
        {
            SqlConnection Con = new SqlConnection(OpenFormsForFoodCourt ? Create_FoodCourt_Groups_ConnectionString() : CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Con;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_SavePeykForFactor";
                Cmd.Parameters.AddWithValue("@OrderId", OrderId).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@PeykId", PeykId).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;

                Con.Open();
                Cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex) { Application_Log.Write_To_LogFile(ex.Message, "Pr_SavePeykForFactor", "", "0"); return false; }
            finally { Con.Close(); }
        }

        /// <summary>
        /// Records a payment as a received-document header plus one item, reusing an existing
        /// header when one matches. Results: "0" success, "-4" order lookup returned nothing, "-1"
        /// header insert returned "0", "-2" header insert returned "-1", "-3" item insert failed.
        /// </summary>
        public string Insert_PaymentForFactor(DP_PaymentItems DP_Items, int RefType, int AmountType, string PersonId, string FactorNumber, string ByName, string BoxId, bool SetServerDate, string OnlinePayComment = "")
        {
            string ReceiveId = "0";
            // Looks for a received document already tied to this RefType and order. A row is
            // reused only when its PersianDate equals the string DateFunctions.ConvertDate(0)
            // returns, and if several rows match, the last one wins.
            DataTable dtRD = Pr_Select_ReceivedDocumentInfo(RefType, DP_Items.OrderId);
            if (dtRD != null && dtRD.Rows.Count > 0)
            {
                foreach (DataRow dr in dtRD.Rows)
                {
                    if (PublicFunctions.DateFunctions.ConvertDate(0) == dr["PersianDate"].ToString())
                        ReceiveId = dr["Id"].ToString();
                }
            }

            if (ReceiveId == "0")
            {
                // A PersonId or FactorNumber passed as "0" is filled from the order. RefType 1
                // reads t_customerID and FactorNumber via Pr_Select_Factor_AllInfo; any other
                // RefType reads PersonId and Number via Pr_Select_OrderInfo_ById.
                if (PersonId == "0" || FactorNumber == "0")
                {
                    DataTable dtOrder = null;
                    if (RefType == 1) dtOrder = Pr_Select_Factor_AllInfo(DP_Items.OrderId); else dtOrder = Pr_Select_OrderInfo_ById(DP_Items.OrderId);
                    // A null or empty lookup ends the method with "-4" before anything is written.
                    if (dtOrder == null || dtOrder.Rows.Count == 0) return "-4";
                    if (RefType == 1)
                    {
                        PersonId = dtOrder.Rows[0]["t_customerID"].ToString();
                        FactorNumber = dtOrder.Rows[0]["FactorNumber"].ToString();
                    }
                    else
                    {
                        PersonId = dtOrder.Rows[0]["PersonId"].ToString();
                        FactorNumber = dtOrder.Rows[0]["Number"].ToString();
                    }
                }

                DP_ReceivedDocument_Items RD_Items = new DP_ReceivedDocument_Items();
                RD_Items.Id = "0";
                RD_Items.Number = "0";
                RD_Items.Date = DP_Items.Date;
                RD_Items.RefType = RefType;
                RD_Items.RefId = DP_Items.OrderId;
                RD_Items.PersonId = PersonId;
                RD_Items.SalesmanId = "0";
                RD_Items.ByName = ByName;
                RD_Items.UserId = DP_Items.UserId;
                // The comment's prefix text depends on whether RefType is 1. FactorNumber follows
                // it, and then " - " plus OnlinePayComment only when that is non-empty. For
                // example, FactorNumber "120" with OnlinePayComment "ref 77" ends in "120 - ref
                // 77".
                if (RefType == 1) RD_Items.Comment = "بابت فاکتور فروش شماره " + FactorNumber + (string.IsNullOrEmpty(OnlinePayComment) ? "" : " - " + OnlinePayComment); else RD_Items.Comment = "بابت سفارش شماره " + FactorNumber + (string.IsNullOrEmpty(OnlinePayComment) ? "" : " - " + OnlinePayComment);
                RD_Items.Check_OldDoc = false;

                // The results "0" and "-1" are mapped to this method's "-1" and "-2"; any other
                // result is used as the header id for the item below.
                string res = Pr_InsUp_ReceivedDocument(RD_Items, SetServerDate);
                if (res == "0") return "-1";//خطا در ثبت رسید
                if (res == "-1") return "-2";//بعدا دوباره سعی کنید

                ReceiveId = res;
            }

            // At this point ReceiveId holds either the reused header's id or the value returned by
            // the insert above.
            if (ReceiveId != "0")
            {
                // A BoxId of "0" is replaced by the box looked up from the paying user.
                if (BoxId == "0") BoxId = Get_BoxId_ByUserId(DP_Items.UserId);
                DP_ReceivedDocumentItem_Items RDI_Items = new DP_ReceivedDocumentItem_Items();
                RDI_Items.Id = "0";
                RDI_Items.ReceivedDocumentId = ReceiveId;
                RDI_Items.Number = "0";
                // The item is stamped two seconds after the payment date (10:15:00 becomes
                // 10:15:02), while the header keeps DP_Items.Date unchanged.
                RDI_Items.Date = DP_Items.Date.AddSeconds(2);
                // Method sets the item's RefType and RefId: NoPay gives 2 with RefId "0", Cash
                // gives 0 with the box id, and Eftpos (1) and Deposit (6) both use CashDrawer. The
                // match is exact and case-sensitive, and any other Method leaves both fields as
                // the new object has them.
                if (DP_Items.Method == "NoPay")
                {
                    RDI_Items.RefType = 2;
                    RDI_Items.RefId = "0";
                }
                else if (DP_Items.Method == "Cash")
                {
                    RDI_Items.RefType = 0;
                    RDI_Items.RefId = BoxId;
                }
                else if (DP_Items.Method == "Eftpos")
                {
                    RDI_Items.RefType = 1;
                    RDI_Items.RefId = DP_Items.CashDrawer;
                }
                else if (DP_Items.Method == "Deposit")
                {
                    RDI_Items.RefType = 6;
                    RDI_Items.RefId = DP_Items.CashDrawer;
                }
                RDI_Items.AmountType = AmountType;
                RDI_Items.Amount = DP_Items.Amount;
                RDI_Items.UserId = DP_Items.UserId;
                RDI_Items.Comment = DP_Items.Comment;
                RDI_Items.PosResult = DP_Items.PosPayComment;
                // The item also records the header's RefType and order id alongside its own
                // RefType.
                RDI_Items.ReceivedDocument_RefType = RefType;
                RDI_Items.ReceivedDocument_RefId = DP_Items.OrderId;

                if (Pr_Ins_ReceivedDocumentItems(RDI_Items, SetServerDate)) return "0" /*عملیات با موفقیت انجام شد*/; else return "-3"/*خطا در ثبت آیتم های پرداخت*/;
            }
            else return "-1";//خطا در ثبت رسید
        }

        public string Insert_PaymentForFactor_New(DP_PaymentItems DP_Items, int RefType, int AmountType, string PersonId, string FactorNumber, string ByName, string BoxId, bool SetServerDate, bool OpenFormsForFoodCourt, string OnlinePayComment = "")
        {
            SqlConnection Con = new SqlConnection(OpenFormsForFoodCourt ? Create_FoodCourt_Groups_ConnectionString() : CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Con;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Ins_PaymentForFactor";
                Cmd.Parameters.AddWithValue("@DP_Payment_Id", DP_Items.Id).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@DP_Payment_OrderId", DP_Items.OrderId).SqlDbType = SqlDbType.BigInt;
                // Amount and UserId are sent as NVarChar here, while the order, person and box ids
                // are sent as BigInt.
                Cmd.Parameters.AddWithValue("@DP_Payment_Amount", DP_Items.Amount).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@DP_Payment_Date", DP_Items.Date).SqlDbType = SqlDbType.DateTime;
                Cmd.Parameters.AddWithValue("@DP_Payment_Method", DP_Items.Method).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@DP_Payment_CashDrawer", DP_Items.CashDrawer).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@DP_Payment_UserId", DP_Items.UserId).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@DP_Payment_Comment", DP_Items.Comment).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@DP_Payment_PosPayComment", DP_Items.PosPayComment).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@AmountType", AmountType).SqlDbType = SqlDbType.Int;
                Cmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@FactorNumber", FactorNumber).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@ByName", ByName).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@BoxId", BoxId).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@SetServerDate", SetServerDate).SqlDbType = SqlDbType.Bit;
                Cmd.Parameters.AddWithValue("@OnlinePayComment", OnlinePayComment).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@ResId1", 0).Direction = ParameterDirection.Output;
                Con.Open();
                Cmd.ExecuteNonQuery();
                return Cmd.Parameters["@ResId1"].Value.ToString();
            }
            catch (Exception ex) { Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_PaymentForFactor", "", "0"); return "0"; }
            finally { Con.Close(); }
        }

        /// <summary>
        /// Writes one login record on its own connection and returns true after ExecuteNonQuery,
        /// false after logging. UserCode and DeviceId are strings sent as BigInt, so both must be
        /// numeric.
        /// </summary>
        public bool Pr_Ins_PresenceUserLogin(string UserCode, DateTime LoginDate, string DeviceId)
        {
            SqlConnection Con = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Con;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Ins_PresenceUserLogin";
                Cmd.Parameters.AddWithValue("@UserCode", UserCode).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@LoginDate", LoginDate).SqlDbType = SqlDbType.DateTime;
                Cmd.Parameters.AddWithValue("@DeviceId", DeviceId).SqlDbType = SqlDbType.BigInt;

                Con.Open();
                Cmd.ExecuteNonQuery();

                return true;

            }
            catch (Exception ex) { Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_PresenceUserLogin", "", "0"); return false; }
            finally { Con.Close(); }
        }

        /// <summary>
        /// Both filters default to "0" and are sent as BigInt. Uses its own connection and returns
        /// null on error.
        /// </summary>
        public DataTable Pr_Select_PresenceSettings(String Id = "0", String Type = "0")
        {
            SqlConnection Con = new SqlConnection(CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Con;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_PresenceSettings";
                Cmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;

                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = Cmd;
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex) { Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_PresenceSettings", "", "0"); return null; }
            finally { Con.Close(); }
        }

        public string Pr_Ins_Recivedocument_Kiosk(string Method, string CashDrawer, string PosPayComment, string CardAmount, string CashAmount, string ClubCustomerAmount, string CustomerAccountAmount, string FactorId, string CustomerId, string UserId, string UserName, DateTime DatePayment, string BoxId, bool SetServerDate)
        {
            Command_SP("Pr_Ins_Recivedocument_Kiosk");
            SqlCmd.Parameters.AddWithValue("@CardAmount", CardAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@CashAmount", CashAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ClubCustomerAmount", ClubCustomerAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@CustomerAccountAmount", CustomerAccountAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@CustomerId", CustomerId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserName", UserName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@DP_Payment_Method", Method).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@DP_Payment_CashDrawer", CashDrawer).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@DP_Payment_PosPayComment", PosPayComment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@DatePayment", DatePayment).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@BoxId", BoxId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SetServerDate", SetServerDate).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute()) return SqlCmd.Parameters["@ResId"].Value.ToString(); else return "0";
        }

        /// <summary>
        /// Appends Where verbatim the same way as Select_User_ForCombo, but returns only customer
        /// ids.
        /// </summary>
        public DataTable Select_Persons(String Where)
        {
            string CommandText = "SELECT t_customerID FROM dbo.customers";
            if (!string.IsNullOrEmpty(Where)) CommandText += " " + Where;
            return Run_Query(CommandText, false);
        }

        public string Pr_Check_PersonNumber(int RunScript_Type, string PersonId, string PersonNumber)
        {
            Parameters.RunScript_Type = RunScript_Type;
            Command_SP("Pr_Check_PersonNumber");
            SqlCmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PersonNumber", PersonNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            string Result = "-1";
            if (Execute())
                Result = SqlCmd.Parameters["@ResId"].Value.ToString();

            Parameters.RunScript_Type = 0;
            return Result;

        }
    }
}
