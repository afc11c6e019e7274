/*
 * Wraps SQL Server stored procedures for lotteries, product groups, Android access levels,
 * temporary list rows, an error log, online shop settings and the online shop send queue. Most
 * methods follow one fixed order on the inherited command: Command_SP names the procedure,
 * parameters are added to the shared SqlCmd, and then either Execute (returns bool) or FillMethod
 * (returns a DataTable) runs it. Insert, update and delete methods that need a result read the
 * @ResId output parameter after a successful Execute, and return "0" when Execute fails. The error
 * log, settings read and three send-queue reads instead build a private SqlConnection and
 * SqlCommand, log any exception through Application_Log, and return false or null. Several group
 * and search reads set the shared Parameters.RunScript_Type to 9 when
 * Parameters.OpenFormsForFoodCourt is on, and set it back to 0 after the fill.
 */
using System;
using System.Data;
using DataAccess;
using DataAccess.DataProviders;
using System.Data.SqlClient;
using LorveVik;

namespace BusinessLogic
{
    public partial class DBFunctions : DataBase
    {
        /// <summary>
        /// تا ای دی درج شده result برگشت 
        ///در صورت خطا عدد صفر گرفته می شود
        /// </summary>
        /// <returns></returns>
        public string Pr_InsUp_CC_Lottery(DP_CCLottery_Items DP_Data)
        {
            // Command_SP must run before any parameter is added, because every following line
            // writes to the inherited SqlCmd that it prepares for this procedure.
            Command_SP("Pr_InsUp_CC_Lottery");
            // AddWithValue infers a type from the .NET value, and the assignment to SqlDbType then
            // overrides it, so each parameter goes to the procedure with the SQL type written on
            // its line.
            SqlCmd.Parameters.AddWithValue("@Id", DP_Data.Id).SqlDbType        = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", DP_Data.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Title", DP_Data.Title).SqlDbType  = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@DateType", DP_Data.DateType).SqlDbType      = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@FromDate", DP_Data.FromDate).SqlDbType      = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", DP_Data.ToDate).SqlDbType          = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@WinnerCount", DP_Data.WinnerCount).SqlDbType                = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@LotteryType", DP_Data.LotteryType).SqlDbType                = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@LotteryTypeRefId", DP_Data.LotteryTypeRefId).SqlDbType      = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@DefaultCustomer", DP_Data.DefaultCustomer).SqlDbType        = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@Comment", DP_Data.Comment).SqlDbType                        = SqlDbType.NVarChar;
            // The 0 is only a placeholder value. With Direction set to Output, the procedure
            // writes the new or updated record id back into this parameter.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction                                       = ParameterDirection.Output;

            // @ResId is read only when Execute reports success. If the procedure leaves it unset,
            // its value is DBNull, and ToString on that gives an empty string rather than "0".
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }

        /// <summary>
        /// برگرداندن لیست آیتم های قرعه کشی
        /// PrepareOrShowInfo=1
        /// همچنین برگرداندن اطلاعات اولیه مورد نیاز برای اجرا و ابتدای انجام قرعه کشی
        /// PrepareOrShowInfo=2
        /// </summary>
        /// <returns></returns>
        public DataTable Pr_CC_Prepare_StartLottery(string LotteryId, int PrepareOrShowInfo)
        {
            // Both modes call the same procedure, and only @PrepareOrShowInfo selects which result
            // set comes back. The caller must therefore read the returned table according to the
            // mode it passed.
            Command_SP("Pr_CC_Prepare_StartLottery");
            // LotteryId arrives as a string but is sent as BigInt, so it must hold a whole number
            // that fits a 64-bit integer.
            SqlCmd.Parameters.AddWithValue("@LotteryId", LotteryId).SqlDbType                = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PrepareOrShowInfo", PrepareOrShowInfo).SqlDbType                = SqlDbType.Int;
            // FillMethod runs the prepared command and returns its first result as a DataTable.
            return FillMethod();
        }

        /// <summary>
        /// Starts the draw for one lottery and returns only Execute's success flag. The selected
        /// winners are not returned here; they are read afterwards with Pr_CC_Select_LotteryItems.
        /// </summary>
        public bool Pr_CC_Start_Lottery(string LotteryId, string WinnerCount)
        {
           Command_SP("Pr_CC_Start_Lottery");
            SqlCmd.Parameters.AddWithValue("@LotteryId", LotteryId).SqlDbType                = SqlDbType.BigInt;
            // WinnerCount is a string sent as Int, so a value that is not numeric, such as "",
            // fails when the command runs rather than here.
            SqlCmd.Parameters.AddWithValue("@WinnerCount", WinnerCount).SqlDbType            = SqlDbType.Int;
            return Execute();
        }

        /// <summary>
        /// برگرداندن آیتم هایی که بین منتخب و غیر منتخب شانس بالاتری دارند
        /// Winner=1
        /// همچنین برگرداندن آیتم هایی که هنوز انتخاب نشده اند Winner=0 
        /// و همچنین بر گرداندن مشخصات تمام ثبت شده ها Winner=2
        /// لازم به ذکر است که برای بر گرداندن آیتم های منتخب یا غیر منتخب در صورتی که شماره ای نداشته باشند مقدار صفر هم بر گردانده می شود
        /// </summary>
        /// <returns></returns>
        public DataTable Pr_CC_Select_LotteryItems(string LotteryId, int Winner, int LotteryType)
        {
            // Winner selects which rows come back (1, 0 or 2, as the summary lists). LotteryType
            // is passed through unchanged so that the procedure can shape the rows for that kind
            // of lottery.
            Command_SP("Pr_CC_Select_LotteryItems");
            SqlCmd.Parameters.AddWithValue("@LotteryId", LotteryId).SqlDbType                = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Winner", Winner).SqlDbType                      = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@LotteryType", LotteryType).SqlDbType            = SqlDbType.Int;
            return FillMethod();
        }

        /// <summary>
        /// Deletes one lottery on behalf of UserId and returns only whether Execute succeeded. Any
        /// rows that are still locked in the history table are handled by the procedure, not by
        /// this method.
        /// </summary>
        public bool Pr_Delete_CC_Lottery(string LotteryId, string UserId)
        {
            Command_SP("Pr_Delete_CC_Lottery");
            SqlCmd.Parameters.AddWithValue("@LotteryId", LotteryId).SqlDbType                = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType                      = SqlDbType.BigInt;
            return Execute();
        }

        /// <summary>
        /// این رکورد را تا زمانی که نتیجه قرعه کشی را ذخیره نکرده ایم و یا قرعه کشی در حال اجرا می باشد را قفل می کند
        /// همچنین اگر بودن رکورد اصلی قفل شده باشد عدم امکان ثبت نتیجه قرعه کشی
        /// بعد از ثبت نتیجه قرعه کشی همه رکوردهای قفل شده این قرعه کشی نیز قفل می شوند و موقع پاک کردن قرعه کشی باید در جدول تاریخچه جداگانه پاک شوند
        /// </summary>
        /// <returns></returns>
        public DataTable Pr_Check_WinnerFactorIn_CC_Lottery2(int WinnerRefType, string FactorId)
        {
            // WinnerRefType and FactorId together name the record to check. The result is a table,
            // so the caller decides from its rows whether the record is locked by a lottery.
            Command_SP("Pr_Check_WinnerFactorIn_CC_Lottery2");
            SqlCmd.Parameters.AddWithValue("@WinnerRefType", WinnerRefType).SqlDbType        = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType                  = SqlDbType.BigInt;
            return FillMethod();
        }

        /// <summary>
        /// دسترسی های نصب نرم افزار اندروید
        /// </summary>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public DataTable Pr_Select_User_AndroidAccessLevels(string UserId)
        {
            // Returns the stored access-level rows for one user as a table. An empty table means
            // the procedure found no rows for that id.
            Command_SP("Pr_Select_User_AndroidAccessLevels");
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType                      = SqlDbType.BigInt;
            return FillMethod();
        }

        /// <summary>
        /// درج یا به روز رسانی دسترسی نصب نرم افزار اندروید
        /// </summary>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public bool Pr_InsUp_User_AndroidAccessLevels(string UserId, string AccessLevel, int Index)
        {
            // Index is sent next to the access level text, so one user can hold several numbered
            // access entries that this call inserts or updates.
            Command_SP("Pr_InsUp_User_AndroidAccessLevels");
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType                      = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@AccessLevel", AccessLevel).SqlDbType            = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Index", Index).SqlDbType                        = SqlDbType.Int;
            return Execute();
        }

        /// <summary>
        /// UserId and UserIdDelete are separate parameters: the first is sent alongside the second,
        /// which names the user whose access rows are removed.
        /// </summary>
        public bool Pr_Delete_User_AndroidAccessLevels(string UserId, string UserIdDelete)
        {
            Command_SP("Pr_Delete_User_AndroidAccessLevels");
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType                      = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserIdDelete", UserIdDelete).SqlDbType          = SqlDbType.BigInt;
            return Execute();
        }

        /// <summary>
        /// IsProperty defaults to -1 when the caller leaves it out. That value is passed on to the
        /// procedure as it is.
        /// </summary>
        public DataTable Pr_Select_ProductGroups_New(string Id, int GroupType, string GroupName, string MainGroupId, string OnlineShopId, int IsProperty =-1)
        {
            // The flag is checked on every call, so the script type applies only to this one read
            // and depends on the global setting at the time of the call.
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;

            Command_SP("Pr_Select_ProductGroups_New");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType                      = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@GroupType", GroupType).SqlDbType        = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@GroupName", GroupName).SqlDbType        = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@MainGroupId", MainGroupId).SqlDbType    = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@OnlineShopId", OnlineShopId).SqlDbType    = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@IsProperty", IsProperty).SqlDbType    = SqlDbType.Int;
            // The result is kept in a local variable so that RunScript_Type can be reset before
            // returning.
            DataTable table = FillMethod();

            // Setting RunScript_Type back to 0 keeps the value 9 from carrying over to the next
            // database call that reads the shared Parameters.
            Parameters.RunScript_Type = 0;
            return table;
        }

        public string Pr_InsUp_ProductGroups(ProductGroupItems Data, string UserId)
        {
            Command_SP("Pr_InsUp_ProductGroups");
            SqlCmd.Parameters.AddWithValue("@Id", Data.Id).SqlDbType                     = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@GroupName", Data.GroupName).SqlDbType       = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@GroupType", Data.GroupType).SqlDbType       = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Comment", Data.Comment).SqlDbType           = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@IsProperty", Data.IsProperty).SqlDbType     = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@MainGroupId", Data.MainGroupId).SqlDbType   = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType                  = SqlDbType.BigInt;
            // Data.Picture is sent as BigInt here. The main-group version below always sends 0
            // instead.
            SqlCmd.Parameters.AddWithValue("@picture", Data.Picture).SqlDbType           = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Number", Data.Number).SqlDbType             = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@OnlineShopId", Data.OnlineShopId).SqlDbType             = SqlDbType.BigInt;
            // The same output pattern as the lottery insert: the procedure writes the saved group
            // id into @ResId.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction                        = ParameterDirection.Output;

            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }

        /// <summary>
        /// Uses the same RunScript_Type 9 / 0 wrapping as Pr_Select_ProductGroups_New, around a
        /// single GroupId filter.
        /// </summary>
        public DataTable Pr_Select_Products_with_GroupId(string GroupId)
        {
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;

            Command_SP("Pr_Select_Products_with_GroupId");
            SqlCmd.Parameters.AddWithValue("@GroupId", GroupId).SqlDbType    = SqlDbType.BigInt;
            DataTable table = FillMethod();

            Parameters.RunScript_Type = 0;
            return table;
        }

        public string Pr_Del_ProductGroups(string Id, string UserId)
        {
            Command_SP("Pr_Del_ProductGroups");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType                          = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType                  = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction                        = ParameterDirection.Output;

            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }

        /// <summary>
        /// The main-group counterpart of Pr_Select_ProductGroups_New, without the MainGroupId and
        /// IsProperty filters, and with the same RunScript_Type wrapping.
        /// </summary>
        public DataTable Pr_Select_MainProductGroups(string Id, int GroupType, string GroupName, string OnlineShopId)
        {
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;

            Command_SP("Pr_Select_MainProductGroups");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType                 = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@GroupType", GroupType).SqlDbType   = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@GroupName", GroupName).SqlDbType   = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@OnlineShopId", OnlineShopId).SqlDbType   = SqlDbType.BigInt;
            DataTable table = FillMethod();

            Parameters.RunScript_Type = 0;
            return table;
        }

        /// <summary>
        /// Takes the same ProductGroupItems type as the product group insert but sends only the
        /// fields that main groups use: no IsProperty, MainGroupId or Number.
        /// </summary>
        public string Pr_InsUp_MainProductGroups(ProductGroupItems Data, string UserId)
        {
            Command_SP("Pr_InsUp_MainProductGroups");
            SqlCmd.Parameters.AddWithValue("@Id", Data.Id).SqlDbType                   = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@GroupName", Data.GroupName).SqlDbType     = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@GroupType", Data.GroupType).SqlDbType     = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Comment", Data.Comment).SqlDbType         = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType                = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@OnlineShopId", Data.OnlineShopId).SqlDbType   = SqlDbType.BigInt;
            // @picture is always 0 here and is typed Int, whereas Pr_InsUp_ProductGroups sends
            // Data.Picture as BigInt.
            SqlCmd.Parameters.AddWithValue("@picture", 0).SqlDbType                    = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction                      = ParameterDirection.Output;

            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }

        /// <summary>
        /// Passes SearchText as NVarChar for the procedure to match against, and uses the same
        /// RunScript_Type wrapping as the group reads.
        /// </summary>
        public DataTable Pr_Select_Search_Banks_RefId(string SearchText)
        {
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;

            Command_SP("Pr_Select_Search_Banks_RefId");
            SqlCmd.Parameters.AddWithValue("@SearchText", SearchText).SqlDbType    = SqlDbType.NVarChar;
            DataTable table = FillMethod();

            Parameters.RunScript_Type = 0;
            return table;
        }

        public string Pr_Del_MainProductGroups(string Id, string UserId)
        {
            Command_SP("Pr_Del_MainProductGroups");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType                          = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType                  = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction                        = ParameterDirection.Output;

            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }

        /// <summary>
        /// این متد بررسی می شود که ایا فاکتور می تواند ویرایش - حذف شود یا خیر
        /// مقدار بسیار بالا به منزله ایراد و صفر به منزله وجود دارمشکل نیست
        /// بقیه عدادی مشکل در نظر گرفته شده اند
        /// </summary>
        /// <returns></returns>
        public string Pr_Check_Allow_OperationOnFactor(string FactorId, int OperationType)
        {
            // OperationType tells the procedure which action on the factor is being checked, such
            // as edit or delete per the summary.
            Command_SP("Pr_Check_Allow_OperationOnFactor");
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType             = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@OperationType", OperationType).SqlDbType   = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction                       = ParameterDirection.Output;

            // When Execute fails, the method returns int.MaxValue as text, "2147483647", which is
            // the very high value that the summary treats as an error.
            if (Execute())
            { 
                // The null test applies only after a successful Execute. A non-null value is
                // returned as text, so, for example, 0 becomes "0".
                if(SqlCmd.Parameters["@ResId"].Value != null)
                     return SqlCmd.Parameters["@ResId"].Value.ToString();
            }
            else
                return int.MaxValue.ToString();

            // Reached when the output value is null. That case reads the same as the no-problem
            // code 0.
            return "0";
        }

        /// <summary>
        /// Sends one row of up to twenty text items under a RefId. Every value, RefId included,
        /// goes as NVarChar, so numbers must be converted by the caller before they are placed in
        /// DP_Items.
        /// </summary>
        public bool Pr_Ins_tmpListItems(DP_tmpListItems DP_Items)
        {
            Command_SP("Pr_Ins_tmpListItems");
            SqlCmd.Parameters.AddWithValue("@RefId", DP_Items.RefId).SqlDbType    = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Item1", DP_Items.Item1).SqlDbType    = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Item2", DP_Items.Item2).SqlDbType    = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Item3", DP_Items.Item3).SqlDbType    = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Item4", DP_Items.Item4).SqlDbType    = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Item5", DP_Items.Item5).SqlDbType    = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Item6", DP_Items.Item6).SqlDbType    = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Item7", DP_Items.Item7).SqlDbType    = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Item8", DP_Items.Item8).SqlDbType    = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Item9", DP_Items.Item9).SqlDbType    = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Item10", DP_Items.Item10).SqlDbType  = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Item11", DP_Items.Item11).SqlDbType  = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Item12", DP_Items.Item12).SqlDbType  = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Item13", DP_Items.Item13).SqlDbType  = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Item14", DP_Items.Item14).SqlDbType  = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Item15", DP_Items.Item15).SqlDbType  = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Item16", DP_Items.Item16).SqlDbType  = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Item17", DP_Items.Item17).SqlDbType  = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Item18", DP_Items.Item18).SqlDbType  = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Item19", DP_Items.Item19).SqlDbType  = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Item20", DP_Items.Item20).SqlDbType  = SqlDbType.NVarChar;
            // Returns only whether Execute succeeded. No id comes back, so rows are later
            // addressed by the RefId string.
            return Execute();
        }

        /// <summary>
        /// Takes the same NVarChar RefId value that Pr_Ins_tmpListItems sends, and returns
        /// Execute's success flag.
        /// </summary>
        public bool Pr_Delete_tmpListItems_ByRefId(string RefId)
        {
            Command_SP("Pr_Delete_tmpListItems_ByRefId");
            SqlCmd.Parameters.AddWithValue("@RefId", RefId).SqlDbType    = SqlDbType.NVarChar;
            return Execute();
        }

        /// <summary>
        /// Writes one error-log row and returns true only after ExecuteNonQuery finishes without an
        /// exception.
        /// </summary>
        public bool SMS_Pr_Ins_ErrorLog(string Date, string Time, int Part, string Value, string Comment)
        {
            bool results = false;
            // Builds its own connection from CreateConnectionString instead of calling Command_SP,
            // so this call does not change the shared command state.
            SqlConnection scon = new SqlConnection(CreateConnectionString());
            // This local SqlCmd hides the inherited field of the same name for the rest of the
            // method, so the parameters below go only onto this private command.
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = scon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "SMS_Pr_Ins_ErrorLog";
                // @Id is always sent as 0 from this method.
                SqlCmd.Parameters.AddWithValue("@Id", 0).SqlDbType = SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@Date", Date).SqlDbType                          = SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@Time", Time).SqlDbType                          = SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@Part", Part).SqlDbType                          = SqlDbType.Int;
                SqlCmd.Parameters.AddWithValue("@Value", Value).SqlDbType                        = SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType                    = SqlDbType.NVarChar;
                // ExecuteNonQuery needs an open connection, so the connection is opened explicitly
                // here. The finally block closes it again whether the call succeeds or fails.
                scon.Open();
                SqlCmd.ExecuteNonQuery();
                results = true;
            }
            catch (Exception exp)
            {
                results = false;
                // The logged detail joins both inputs. For example, Value "x" and Comment "y" give
                // "Value=x- Comment=y".
                string newValue = "Value=" + Value + "- Comment=" + Comment;
                Application_Log.Write_To_LogFile(exp.Message, "SMS_Pr_Ins_ErrorLog", newValue, "0");
            }
            finally
            {
                // Runs on both paths, so the connection opened above is closed even when an
                // exception was caught and false is returned.
                scon.Close();
            }
            
            return results;
        }
        /// <summary>
        /// settingType:
        /// 0 = تنظیمات منو فروشندگان سایت 1
        /// 5 = تنظیمات منو فروشندگان سایت 2
        /// id = زیرگروه اصلی فروشگاه
        /// </summary>
        /// <param name="SettingType"></param>
        /// <returns></returns>
        public DataTable Pr_Select_OnlineShop_Settings(int SettingType, string OnlineShopId)
        {
            // Uses the same private-connection pattern as SMS_Pr_Ins_ErrorLog, but returns rows
            // instead of a flag.
            SqlConnection scon = new SqlConnection(CreateConnectionString());
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = scon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Select_OnlineShop_Settings";
                SqlCmd.Parameters.AddWithValue("@SettingType", SettingType).SqlDbType                         = SqlDbType.Int;
                // The procedure's @Id parameter receives OnlineShopId.
                SqlCmd.Parameters.AddWithValue("@Id", OnlineShopId).SqlDbType = SqlDbType.BigInt;
                DataTable thisTable = new DataTable();
                SqlDataAdapter thisAdapter = new SqlDataAdapter();
                thisAdapter.SelectCommand = SqlCmd;
                // SqlDataAdapter.Fill opens a closed connection itself and closes it again when
                // done, which is why there is no explicit Open here.
                thisAdapter.Fill(thisTable);
                return thisTable;
            }
            catch (Exception exp)
            {
                Application_Log.Write_To_LogFile(exp.Message, "Pr_Select_OnlineShop_Settings", "", "0");
                // On any exception the error is logged with an empty detail string and null is
                // returned, so callers must check for null as well as for an empty table.
                return null;
            }
            finally
            {
                scon.Close();
            }
        }

        /// <summary>
        /// Saves one settings record for the pair of SettingType and OnlineShopId that
        /// Pr_Select_OnlineShop_Settings reads by. It returns only Execute's success flag.
        /// </summary>
        public bool Pr_InsUp_OnlineShop_Settings(OnlineShop_Settings Data)
        {
            Command_SP("Pr_InsUp_OnlineShop_Settings");
            SqlCmd.Parameters.AddWithValue("@UserId", Data.UserId).SqlDbType                                = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SystemName", Data.SystemName).SqlDbType                        = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PackNumber", Data.PackNumber).SqlDbType                        = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@TimerInterval", Data.TimerInterval).SqlDbType                  = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ApiUrl", Data.ApiUrl).SqlDbType                                = SqlDbType.NVarChar;
            
            // The three send and receive switches are passed as Bit, so false goes as 0 and true
            // as 1.
            SqlCmd.Parameters.AddWithValue("@SendProducts", Data.SendProducts).SqlDbType                    = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@SendCustomers", Data.SendCustomers).SqlDbType                  = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@GetOrders", Data.GetOrders).SqlDbType                          = SqlDbType.Bit;
            
            SqlCmd.Parameters.AddWithValue("@PersonGroupId", Data.PersonGroupId).SqlDbType                  = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@StorageId", Data.StorageId).SqlDbType                          = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ReagentCodeType", Data.ReagentCodeType).SqlDbType              = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@SalesmanPrecent", Data.SalesmanPrecent).SqlDbType              = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@SalesmanAmount", Data.SalesmanAmount).SqlDbType                = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@MessageNewOrderForUsers", Data.MessageNewOrderForUsers).SqlDbType  = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@BankId", Data.BankId).SqlDbType                                    = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ServiceStatus", Data.ServiceStatus).SqlDbType                      = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@MergeGrantAndAccount", Data.MergeGrantAndAccount).SqlDbType        = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ShowGetOrders", Data.ShowGetOrders).SqlDbType                      = SqlDbType.Int;

            // SettingType picks between the setting sets that the read summary lists, 0 and 5.
            SqlCmd.Parameters.AddWithValue("@SettingType", Data.SettingType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@API_Token", Data.API_Token).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserName", Data.UserName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PassWord", Data.PassWord).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@OnlineShopId", Data.OnlineShopId).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@ClientId", Data.ClientId).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ClientSecret", Data.ClientSecret).SqlDbType = SqlDbType.NVarChar;
            
            return Execute();
        }

        /// <summary>
        /// Returns a DataSet rather than a DataTable so that every result set the procedure
        /// produces is kept.
        /// </summary>
        public DataSet Pr_Select_Products_From_ItemsForSend_To_OnlineShop(string OnlineShopId)
        {
            SqlConnection scon = new SqlConnection(CreateConnectionString());
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = scon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Select_Products_From_ItemsForSend_To_OnlineShop";
                SqlCmd.Parameters.AddWithValue("@OnlineShopId", OnlineShopId).SqlDbType = SqlDbType.BigInt;

                DataSet thisTable = new DataSet();
                SqlDataAdapter thisAdapter = new SqlDataAdapter();
                thisAdapter.SelectCommand = SqlCmd;
                // Fill on a DataSet adds one table per result set, named "Table", "Table1" and so
                // on in order. Callers read them by position or by those names.
                thisAdapter.Fill(thisTable);
                return thisTable;
            }
            catch (Exception exp)
            {
                Application_Log.Write_To_LogFile(exp.Message, "Pr_Select_Products_From_ItemsForSend_To_OnlineShop", "","0");
                return null;
            }
            finally
            {
                scon.Close();
            }
        }

        /// <summary>
        /// Reads the customer rows for one OnlineShopId with a private connection. It returns null
        /// after logging on any exception.
        /// </summary>
        public DataTable Pr_Select_Customers_From_ItemsForSend_To_OnlineShop(string OnlineShopId)
        {
            SqlConnection scon = new SqlConnection(CreateConnectionString());
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = scon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Select_Customers_From_ItemsForSend_To_OnlineShop";
                SqlCmd.Parameters.AddWithValue("@OnlineShopId", OnlineShopId).SqlDbType = SqlDbType.BigInt;
                DataTable thisTable = new DataTable();
                SqlDataAdapter thisAdapter = new SqlDataAdapter();
                thisAdapter.SelectCommand = SqlCmd;
                thisAdapter.Fill(thisTable);
                return thisTable;
            }
            catch (Exception exp)
            {
                Application_Log.Write_To_LogFile(exp.Message, "Pr_Select_Customers_From_ItemsForSend_To_OnlineShop", "","0");
                return null;
            }
            finally
            {
                scon.Close();
            }
        }

        /// <summary>
        /// Follows the same private-connection, log-and-return-null pattern for product image rows.
        /// </summary>
        public DataTable Pr_Select_ProductImages_From_ItemsForSend_To_OnlineShop(string OnlineShopId)
        {
            SqlConnection scon = new SqlConnection(CreateConnectionString());
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = scon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Select_ProductImages_From_ItemsForSend_To_OnlineShop";
                SqlCmd.Parameters.AddWithValue("@OnlineShopId", OnlineShopId).SqlDbType = SqlDbType.BigInt;
                DataTable thisTable = new DataTable();
                SqlDataAdapter thisAdapter = new SqlDataAdapter();
                thisAdapter.SelectCommand = SqlCmd;
                thisAdapter.Fill(thisTable);
                return thisTable;
            }
            catch (Exception exp)
            {
                Application_Log.Write_To_LogFile(exp.Message, "Pr_Select_ProductImages_From_ItemsForSend_To_OnlineShop", "","0");
                return null;
            }
            finally
            {
                scon.Close();
            }
        }

        /// <summary>
        /// Takes no shop id and adds no parameters, so the procedure runs with only whatever
        /// defaults it declares.
        /// </summary>
        public DataTable Pr_Select_Coupons_From_ItemsForSend_To_OnlineShop()
        {
            Command_SP("Pr_Select_Coupons_From_ItemsForSend_To_OnlineShop");
            return FillMethod();
        }

        /// <summary>
        /// OnlineShopId defaults to "0" when the caller leaves it out, and that value is sent as
        /// BigInt 0.
        /// </summary>
        public DataTable Pr_Select_OrderStatus_From_ItemsForSend_To_OnlineShop(string OnlineShopId ="0")
        {
            Command_SP("Pr_Select_OrderStatus_From_ItemsForSend_To_OnlineShop");
            SqlCmd.Parameters.AddWithValue("@OnlineShopId", OnlineShopId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }

        /// <summary>
        /// ItemIds carries the ids in one string, and MethodType and OnlineShopId qualify which
        /// queued rows are removed. OnlineShopId defaults to "0".
        /// </summary>
        public bool Pr_Delete_ItemsForSend_To_OnlineShop_AfterSend(int ItemType, string ItemIds, int MethodType, string OnlineShopId = "0")
        {
            Command_SP("Pr_Delete_ItemsForSend_To_OnlineShop_AfterSend");
            // ItemType is an int but is sent with type NVarChar, so the procedure receives its
            // text form, for example "3".
            SqlCmd.Parameters.AddWithValue("@ItemType", ItemType).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ItemIds", ItemIds).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@MethodType", MethodType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@OnlineShopId", OnlineShopId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        /// <summary>
        /// The counterpart of the delete above: Items is one NVarChar string holding the entries to
        /// queue for OnlineShopId, and MethodType is passed alongside it.
        /// </summary>
        public bool Pr_Insert_ItemsForSend_To_OnlineShop(string Items, int MethodType, string OnlineShopId)
        {
            Command_SP("Pr_Insert_ItemsForSend_To_OnlineShop");
            // No maximum length is set on this parameter, so its size is taken from the length of
            // the Items string that is passed.
            SqlCmd.Parameters.AddWithValue("@Items", Items).SqlDbType = SqlDbType.NVarChar;            
            SqlCmd.Parameters.AddWithValue("@MethodType", MethodType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@OnlineShopId", OnlineShopId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
    }
}
