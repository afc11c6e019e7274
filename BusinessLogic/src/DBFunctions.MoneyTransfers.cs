/*
 * Data-access methods of DBFunctions for money transfers and multi-transfers, customer display
 * settings, POS devices, printers, person accounts, sell-factor grant ranges, table reservations,
 * backups and mobile lists. Most methods name a stored procedure with Command_SP (or inline SQL
 * with Command_Text once), add typed parameters to the base SqlCmd, and then run it with
 * FillMethod for a DataTable or Execute for a success flag. Because they all build on that one
 * SqlCmd, a command's parameters have to be added between its Command_SP call and its run. Save
 * and delete methods with an output parameter read it back only after Execute returns true and
 * return "0" otherwise. Pr_Get_ServerDateTime, Pr_GetBackup and Pr_Select_BradetoKeyboardSetting
 * open their own SqlConnection instead, log any exception through Application_Log and return null
 * or false. Several methods read shared values from Parameters (UserId, DataBaseName,
 * RunScript_Type), which must be set before they are called.
 */
using LorveVik;
using DataAccess;
using DataAccess.DataProviders;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace BusinessLogic
{
    public partial class DBFunctions : DataBase
    {
        /// <summary>
        /// Builds the money-transfer search by sending every filter as its own typed parameter to
        /// Pr_Select_MoneyTransfers. SearchDate and PeriodSearch go as bits beside the
        /// FromDate/ToDate pair, so both dates are always sent, even when those flags are false.
        /// </summary>
        public DataTable Pr_Select_MoneyTransfers( string Number, string UserId, string Username, string Comment,
                                                   string SourceText, string DestinationText, bool SearchDate,
                                                   DateTime FromDate, DateTime ToDate, string TypeText, int OpenFormFrom,
                                                   string MoneyTransfersColor, bool PeriodSearch, string Amount_From, string Amount_To )
        {
            base.Command_SP("Pr_Select_MoneyTransfers");
            // Number and UserId arrive as strings but are typed BigInt, so ADO.NET converts them
            // to Int64 when the command runs, and text that is not a whole number cannot be
            // converted at that point.
            SqlCmd.Parameters.AddWithValue("@Number", Number).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Username", Username).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SourceText", SourceText).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@DestinationText", DestinationText).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SearchDate", SearchDate).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@TypeText", TypeText).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@OpenFormFrom", OpenFormFrom).SqlDbType = SqlDbType.Int;
            // MoneyTransfersColor is a string typed Int, so it goes through the same run-time
            // conversion, this time to a 32-bit integer.
            SqlCmd.Parameters.AddWithValue("@MoneyTransfersColor", MoneyTransfersColor).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PeriodSearch", PeriodSearch).SqlDbType = SqlDbType.Bit;
            // The amount bounds are strings converted to BigInt. Unlike in Pr_InsUp_PersonAccount,
            // no digit-group commas are removed here.
            SqlCmd.Parameters.AddWithValue("@Amount_From", Amount_From).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Amount_To", Amount_To).SqlDbType = SqlDbType.BigInt;
            // The rows come from FillMethod running the command that was just prepared on SqlCmd.
            return base.FillMethod();
        }
        /// <summary>
        /// Loads one transfer by Id in the shape Pr_Select_MoneyTransfer_ForPrint returns. The Id
        /// string is converted to BigInt when the command runs.
        /// </summary>
        public DataTable Pr_Select_MoneyTransfer_ForPrint( string Id )
        {
            base.Command_SP("Pr_Select_MoneyTransfer_ForPrint");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;  
            return base.FillMethod();

        }
        /// <summary>
        /// Lists the item rows stored under the multi-transfer Id that is passed in.
        /// </summary>
        public DataTable Pr_Select_MoneyTransfers_Multi_Items(string MoneyTransfers_Multi_Id)
        {
            base.Command_SP("Pr_Select_MoneyTransfers_Multi_Items");
            SqlCmd.Parameters.AddWithValue("@MoneyTransfers_Multi_Id", MoneyTransfers_Multi_Id).SqlDbType = SqlDbType.BigInt;
            return base.FillMethod();

        }
        public string Pr_InsUp_MoneyTransfers_Multi( string Id, string Number, string UserId, string MultiComment, DateTime Date, string tmpListItem_RefId )
        {
            base.Command_SP("Pr_InsUp_MoneyTransfers_Multi");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Number", Number).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@MultiComment", MultiComment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Date", Date).SqlDbType = SqlDbType.DateTime;
            // tmpListItem_RefId is typed NVarChar rather than BigInt, so it reaches the procedure
            // as text, unchanged.
            SqlCmd.Parameters.AddWithValue("@tmpListItem_RefId", tmpListItem_RefId).SqlDbType = SqlDbType.NVarChar;
            // The output parameter is seeded with the int 0 only so that AddWithValue infers an
            // Int type. Its value is read back after Execute.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            // @ResId is read only when Execute returns true. On a false result the method returns
            // "0" without touching it.
            if (base.Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";

        }
        /// <summary>
        /// Unlike its neighbours, this runs inline SQL instead of a stored procedure. The Id is
        /// still bound as a BigInt parameter rather than written into the text, and every column of
        /// the matching MoneyTransfers row comes back.
        /// </summary>
        public DataTable Select_MoneyTransfers_Info(string Id)
        {
            base.Command_Text("SELECT * FROM dbo.MoneyTransfers WHERE Id=@Id");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            return base.FillMethod();
        }

        /// <summary>
        /// Reads the stored details of one multi-transfer by Id through
        /// Pr_Select_MoneyTransfers_Multi_Info.
        /// </summary>
        public DataTable Pr_Select_MoneyTransfers_Multi_Info(string Id)
        {
            base.Command_SP("Pr_Select_MoneyTransfers_Multi_Info");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            return base.FillMethod();

        }

        /// <summary>
        /// Reads the server clock through its own connection and command rather than the base
        /// SqlCmd, so a command being prepared on that field is left untouched. On any exception
        /// the message is logged under the procedure name and null is returned, so callers must
        /// check for null before reading rows.
        /// </summary>
        public DataTable Pr_Get_ServerDateTime()
        {
            SqlConnection Conn = new SqlConnection(this.CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Get_ServerDateTime";

                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = Cmd;
                // SqlDataAdapter.Fill opens a closed connection itself and closes it again
                // afterward, which is why no Conn.Open call comes before it.
                da.Fill(dt);
                return dt;
            }
            catch (Exception c_)
            {
                Application_Log.Write_To_LogFile(c_.Message, "Pr_Get_ServerDateTime", "", "0", "");
                return null;
            }
            finally
            {
                // The finally block closes the connection after both success and error. Closing an
                // already closed SqlConnection does nothing.
                Conn.Close();
            }
        }
        /// <summary>
        /// Reads check details for the given Id, with Type sent alongside as an Int.
        /// </summary>
        public DataTable Pr_Select_CheckInfo_ById( string Id ,int Type)
        {
            base.Command_SP("Pr_Select_CheckInfo_ById");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.Int;

            return base.FillMethod();
        }
        /// <summary>
        /// Returns the Number column of the first row from Pr_Get_NextNumber_MoneyTransfers. A null
        /// table or an empty one both give "0".
        /// </summary>
        public string Pr_Get_NextNumber_MoneyTransfers()
        {
            base.Command_SP("Pr_Get_NextNumber_MoneyTransfers");
            DataTable dt = base.FillMethod();
            if (dt != null && dt.Rows.Count > 0)
                return dt.Rows[0]["Number"].ToString();
            else
                return "0";
        }
        public string Pr_InsUp_MoneyTransfers(DP_MoneyTransferItems DP_Item)
        {
            base.Command_SP("Pr_InsUp_MoneyTransfers");
            SqlCmd.Parameters.AddWithValue("@Id", DP_Item.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Number", DP_Item.Number).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", DP_Item.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Date", DP_Item.Date).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@Amount", DP_Item.Amount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", DP_Item.Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SourceType", DP_Item.SourceType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@SourceId", DP_Item.SourceId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@DestinationType", DP_Item.DestinationType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@DestinationId", DP_Item.DestinationId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@BoxCloseId", DP_Item.BoxCloseId).SqlDbType = SqlDbType.BigInt;
            // Count is sent as Float and RefAmount as Decimal, while Amount is BigInt, so only
            // Count and RefAmount can carry a fractional part.
            SqlCmd.Parameters.AddWithValue("@Count", DP_Item.Count).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@RefType", DP_Item.RefType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@RefId", DP_Item.RefId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@RefAmount", DP_Item.RefAmount).SqlDbType = SqlDbType.Decimal;
            // This procedure's output is named @RetId rather than @ResId, and the read below has
            // to use the same name.
            SqlCmd.Parameters.AddWithValue("@RetId", 0).Direction = ParameterDirection.Output;
            if (base.Execute())
                return SqlCmd.Parameters["@RetId"].Value.ToString();
            else
                return "0";
        }
        public string Pr_Delete_MoneyTransfers(string Id, string RefType, string RefId, string UserId)
        {
            base.Command_SP("Pr_Delete_MoneyTransfers");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@RefId", RefId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (base.Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }


        public string Pr_InsUp_CustomerDisplaySettings(DP_CustomerDisplaySetting DP_CustomerDisplay)
        {
            base.Command_SP("Pr_InsUp_CustomerDisplaySettings");
            SqlCmd.Parameters.AddWithValue("@Id", DP_CustomerDisplay.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@IsActive", DP_CustomerDisplay.IsActive).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@SystemId", DP_CustomerDisplay.SystemId).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@DisplayType", DP_CustomerDisplay.DisplayType).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PortName", DP_CustomerDisplay.PortName).SqlDbType = SqlDbType.NVarChar;
            // BandRate is sent as NVarChar text, not as a number.
            SqlCmd.Parameters.AddWithValue("@BandRate", DP_CustomerDisplay.BandRate).SqlDbType = SqlDbType.NVarChar;

            SqlCmd.Parameters.AddWithValue("@Line1", DP_CustomerDisplay.Line1).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Line2", DP_CustomerDisplay.Line2).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ShowFactorAmount", DP_CustomerDisplay.ShowFactorAmount).SqlDbType = SqlDbType.Bit;

            // LogoData and MediaData are typed Image, SQL Server's variable-length binary type, so
            // the byte contents go to the procedure as binary values.
            SqlCmd.Parameters.AddWithValue("@LogoData", DP_CustomerDisplay.LogoData).SqlDbType = SqlDbType.Image;
            SqlCmd.Parameters.AddWithValue("@MediaData", DP_CustomerDisplay.MediaData).SqlDbType = SqlDbType.Image;

            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (base.Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }
        /// <summary>
        /// IsActive is an Int in this query, whereas the save method sends it as a Bit.
        /// </summary>
        public DataTable Pr_Select_CustomerDisplaySettings(string SystemId, string Id, int IsActive)
        {
            base.Command_SP("Pr_Select_CustomerDisplaySettings");
            SqlCmd.Parameters.AddWithValue("@SystemId", SystemId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@IsActive", IsActive).SqlDbType = SqlDbType.Int;
            return base.FillMethod();

        }
        /// <summary>
        /// Returns the packaging information that Pr_Select_PackagingInfoNew yields. It takes no
        /// parameters.
        /// </summary>
        public DataTable Pr_Select_PackagingInfoNew()
        {
            base.Command_SP("Pr_Select_PackagingInfoNew");
            return base.FillMethod();
        }
        /// <summary>
        /// Deletes a display setting by Id. The acting user comes from the shared
        /// Parameters.UserId, so that value must already be set.
        /// </summary>
        public bool Pr_Delete_CustomerDisplaySetting(string Id)
        {
            base.Command_SP("Pr_Delete_CustomerDisplaySetting");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return base.Execute();
        }
        /// <summary>
        /// Lists POS entries, filtered by both a bank Id and a system Id sent as BigInt.
        /// </summary>
        public DataTable Pr_Select_PosList(string BankId, string SystemId)
        {
            base.Command_SP("Pr_Select_PosList");
            SqlCmd.Parameters.AddWithValue("@BankId", BankId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SystemId", SystemId).SqlDbType = SqlDbType.BigInt;
            return base.FillMethod();
        }

        /// <summary>
        /// Deletes a POS entry by Id. Like the other deletes, it records Parameters.UserId as the
        /// acting user.
        /// </summary>
        public bool Pr_Delete_Pos(string Id)
        {
            base.Command_SP("Pr_Delete_Pos");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return base.Execute();
        }
        /// <summary>
        /// Returns the rows Pr_Get_ProductLastPurchasePrice gives for a single product Id.
        /// </summary>
        public DataTable Pr_Get_ProductLastPurchasePrice(string ProductId)
        {
            base.Command_SP("Pr_Get_ProductLastPurchasePrice");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            return base.FillMethod();

        }
        /// <summary>
        /// ProductIds is one NVarChar value, so any list of Ids goes to the procedure inside a
        /// single string, together with the reference Date.
        /// </summary>
        public DataTable Pr_Select_LastPurchase_ProductsBeforSave(string ProductIds, DateTime Date)
        {
            base.Command_SP("Pr_Select_LastPurchase_ProductsBeforSave");
            SqlCmd.Parameters.AddWithValue("@ProductIds", ProductIds).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Date", Date).SqlDbType = SqlDbType.DateTime;
            return base.FillMethod();
        }
        /// <summary>
        /// Sets the shared Parameters.RunScript_Type before preparing and running the query, and
        /// puts it back to 0 once FillMethod has returned. The result is held in dt so the reset
        /// can happen before returning, and later commands see 0 again.
        /// </summary>
        public DataTable Pr_Select_CustomerInfo_ByNumber(int RunScript_Type, string Number)
        {
            Parameters.RunScript_Type = RunScript_Type;
            base.Command_SP("Pr_Select_CustomerInfo_ByNumber");
            SqlCmd.Parameters.AddWithValue("@Number", Number).SqlDbType = SqlDbType.NVarChar;
            DataTable dt = base.FillMethod();
            Parameters.RunScript_Type = 0;
            return dt;
        }
        /// <summary>
        /// Raw reservation check: returns whatever rows Pr_Check_ReservationTable reports for the
        /// table between FromDate and ToDate.
        /// </summary>
        public DataTable Pr_Check_ReservationTable_1(string TableId, DateTime FromDate, DateTime ToDate)
        {
            base.Command_SP("Pr_Check_ReservationTable");
            SqlCmd.Parameters.AddWithValue("@TableId", TableId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            return base.FillMethod();
        }
        /// <summary>
        /// Turns the raw check into a confirmation prompt. It returns an empty string when nothing
        /// is reported, otherwise a message giving the reserved period and asking the user to
        /// confirm.
        /// </summary>
        public string Pr_Check_ReservationTable(string TableId, DateTime FromDate, DateTime? ToDate = null)
        {
            // Without an end time, the range becomes a one-hour window centred on FromDate. For
            // 19:00, ToDate is set to 19:30 first and FromDate then becomes 18:30. Swapping the
            // two lines would compute ToDate from the shifted start and give 18:30 to 19:00.
            if(ToDate == null)
            {
                ToDate = FromDate.AddMinutes(30);
                FromDate = FromDate.AddMinutes(-30);
            }

            // ToDate always holds a value here, because the branch above fills it when it was
            // null.
            DataTable dt = Pr_Check_ReservationTable_1(TableId, FromDate, ToDate.Value);
            // A null table and an empty one are both treated as no reservation, giving "".
            if (dt == null || dt.Rows.Count == 0)
            {
                return "";
            }
            else
            {
                // Only the first returned row is used. Its FromDate and ToDate are turned into
                // strings, parsed back with Convert.ToDateTime, and shown as 24-hour HH:mm inside
                // the Persian message text.
                string Message = "این میز برای ساعت "+ Convert.ToDateTime(dt.Rows[0]["FromDate"].ToString()).ToString("HH:mm") + " الی ساعت ";
                Message += Convert.ToDateTime(dt.Rows[0]["ToDate"].ToString()).ToString("HH:mm") + " رزرو شده است.";
                // The \r\n puts the confirmation question on its own line beneath the reserved
                // period.
                Message += "\r\nآیا مطمئن هستید؟";
                return Message;
            }
        }
        /// <summary>
        /// Runs the server-side backup procedure on a connection of its own, passing the database
        /// name from Parameters.DataBaseName and the target Path. It returns true only if
        /// ExecuteNonQuery finishes without an exception; otherwise it logs the message together
        /// with Path.
        /// </summary>
        public bool Pr_GetBackup(string Path)
        {
            bool IsOk = false;
            SqlConnection Conn = new SqlConnection(this.CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_GetBackup";
                // A CommandTimeout of 300 seconds gives the backup five minutes, instead of the
                // default 30 seconds, before the client stops waiting.
                Cmd.CommandTimeout = 300;
                Cmd.Parameters.AddWithValue("@Database", Parameters.DataBaseName).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@Path", Path).SqlDbType = SqlDbType.NVarChar;
                // ExecuteNonQuery, unlike SqlDataAdapter.Fill, needs the connection opened
                // explicitly first.
                Conn.Open();
                Cmd.ExecuteNonQuery();
                IsOk = true;
            }
            catch (Exception c_)
            {
                IsOk = false;
                Application_Log.Write_To_LogFile(c_.Message, "Pr_GetBackup", Path, "0", "");
            }
            finally
            {
                // The connection is closed whether the backup succeeded or threw. IsOk is returned
                // only after this block.
                Conn.Close();
            }
            return IsOk;
        }
        /// <summary>
        /// The date is a nullable DateTime passed directly to AddWithValue and typed DateTime.
        /// ProductIds is again a single NVarChar string.
        /// </summary>
        public DataTable Pr_Select_Get_LastPurchasePrice(string ProductIds, DateTime? dateTimeLasrPricePurchase)
        {
            base.Command_SP("Pr_Select_Get_LastPurchasePrice");
            SqlCmd.Parameters.AddWithValue("@ProductIds", ProductIds).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@DatetimeLastPurchasePrice", dateTimeLasrPricePurchase).SqlDbType = SqlDbType.DateTime;
            return base.FillMethod();
        }
        /// <summary>
        /// Returns the rows of Pr_Select_TableFactors. It takes no parameters.
        /// </summary>
        public DataTable Pr_Select_TableFactors()
        {
            base.Command_SP("Pr_Select_TableFactors");
            return base.FillMethod();
        }

        //Mobile...

        public DataTable Pr_Select_Products_ForMobile(string UserId)
        {
            // The product list for the mobile side takes the user Id as its only parameter. The
            // person and table lists below take none.
            base.Command_SP("Pr_Select_Products_ForMobile");
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return base.FillMethod();
        }

        public DataTable Pr_Select_Persons_ForMobile()
        {
            base.Command_SP("Pr_Select_Persons_ForMobile");
            return base.FillMethod();
        }

        public DataTable Pr_Select_Tables_ForMobile()
        {
            base.Command_SP("Pr_Select_Tables_ForMobile");
            return base.FillMethod();
        }

        /// <summary>
        /// Calls Pr_Ins_LeaveFactor with the user Id and factor Id, both typed BigInt, and returns
        /// Execute's success flag.
        /// </summary>
        public bool Pr_Ins_LeaveFactor(string UserId, string FactorId)
        {
            base.Command_SP("Pr_Ins_LeaveFactor");
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            return base.Execute();
        }

        /// <summary>
        /// Loads one purchase factor by Id through Pr_Select_PurchaseFactor.
        /// </summary>
        public DataTable Pr_Select_PurchaseFactor( string Id )
        {
            base.Command_SP("Pr_Select_PurchaseFactor");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            return base.FillMethod();
        }

        public DataTable Pr_Select_Printers()
        {
            base.Command_SP("Pr_Select_Printers");
            return base.FillMethod();
        }
        public string Pr_InsUp_Printer(string Id, string Title,bool IsActive)
        {
            base.Command_SP("Pr_InsUp_Printer");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@IsActive", IsActive).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@Res", 0).Direction = ParameterDirection.Output;
            if (base.Execute())
                return SqlCmd.Parameters["@Res"].Value.ToString();
            else
                return "0";
        }

        public bool Pr_InsUp_SoftwareMasterInfo(DP_CompanyItems Data)
        {
            base.Command_SP("Pr_InsUp_SoftwareMasterInfo");
            SqlCmd.Parameters.AddWithValue("@Id", Data.Id).SqlDbType = SqlDbType.BigInt;            
            SqlCmd.Parameters.AddWithValue("@PackageNumber", Data.PackNumber).SqlDbType = SqlDbType.BigInt;            
            SqlCmd.Parameters.AddWithValue("@FullName", Data.FullName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ShopName", Data.ShopName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ShopTitle", Data.ShopTitle).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CustomerCode", Data.CustomerCode).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Birthdate", Data.Birthdate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@Mobile", Data.Mobile).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Phone", Data.Phone).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Address", Data.Address).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SoftwareType", Data.IsClientOfPack).SqlDbType = SqlDbType.Int;
            return base.Execute();
        }

        /// <summary>
        /// Calls Pr_Ins_BradetoKeyboardSetting with the system Id alone and returns Execute's flag.
        /// </summary>
        public bool Pr_Ins_BradetoKeyboardSetting(string SystemId)
        {
            base.Command_SP("Pr_Ins_BradetoKeyboardSetting");
            SqlCmd.Parameters.AddWithValue("@SystemId", SystemId).SqlDbType = SqlDbType.BigInt;
            return base.Execute();
        }
        /// <summary>
        /// Follows the same pattern as Pr_Get_ServerDateTime, with its own connection and adapter
        /// plus a SystemId parameter. Errors are logged and null is returned.
        /// </summary>
        public DataTable Pr_Select_BradetoKeyboardSetting(string SystemId)
        {
            SqlConnection Conn = new SqlConnection(this.CreateConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_BradetoKeyboardSetting";
                Cmd.Parameters.AddWithValue("@SystemId", SystemId).SqlDbType = SqlDbType.BigInt;

                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = Cmd;
                da.Fill(dt);
                return dt;
            }
            catch (Exception c_)
            {
                Application_Log.Write_To_LogFile(c_.Message, "Pr_Select_BradetoKeyboardSetting", "", "0", "");
                return null;
            }
            finally
            {
                Conn.Close();
            }
        }
        /// <summary>
        /// Deletes one keyboard setting by Id. Unlike the other deletes, it sends no user Id.
        /// </summary>
        public bool Pr_Delete_BradetoKeyboardSetting(string Id)
        {
            base.Command_SP("Pr_Delete_BradetoKeyboardSetting");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            return base.Execute();
        }


        /// <summary>
        /// Reads a person's account entries between FromDate and ToDate, passing RefType and
        /// Comment along with them.
        /// </summary>
        public DataTable Pr_Select_PersonAccounts(string PersonId, DateTime FromDate, DateTime ToDate, int RefType, string Comment)
        {
            base.Command_SP("Pr_Select_PersonAccounts");
            SqlCmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            return base.FillMethod();
        }
        /// <summary>
        /// Returns the Remain column of the first row as text. A null or empty table gives ""
        /// rather than the "0" used elsewhere, so callers must handle an empty string before
        /// parsing it.
        /// </summary>
        public string Pr_Earn_PersonAccount_Remain(string PersonId)
        {
            base.Command_SP("Pr_Earn_PersonAccount_Remain");
            SqlCmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
            DataTable dt= base.FillMethod();
            if (dt == null || dt.Rows.Count == 0)
                return "";
            else
                return dt.Rows[0]["Remain"].ToString();
        }
        /// <summary>
        /// Saves a person-account entry, with the acting user taken from Parameters.UserId, and
        /// returns only Execute's success flag, not the saved Id.
        /// </summary>
        public bool Pr_InsUp_PersonAccount(string Id, string PersonId, int Type, string Amount, int RefType, string RefId, string Comment)
        {
            base.Command_SP("Pr_InsUp_PersonAccount");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.Int;

            // Commas are stripped so that a formatted amount such as "1,250,000" reaches the
            // BigInt conversion as "1250000". Any other separator or a decimal point is left in
            // place.
            SqlCmd.Parameters.AddWithValue("@Amount", Amount.Replace(",", "")).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@RefId", RefId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            return base.Execute();
        }
        /// <summary>
        /// Deletes one person-account entry by Id, recording Parameters.UserId as the acting user.
        /// </summary>
        public bool Pr_Delete_PersonAccount(string Id)
        {
            base.Command_SP("Pr_Delete_PersonAccount");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt; 
            return base.Execute();
        }
        /// <summary>
        /// Loads a single person-account entry by Id through Pr_Select_PersonAccount_Info.
        /// </summary>
        public DataTable Pr_Select_PersonAccount_Info(string Id)
        {
            base.Command_SP("Pr_Select_PersonAccount_Info");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            return base.FillMethod();
        }


        /// <summary>
        /// Lists the grant ranges defined for one person group and item type.
        /// </summary>
        public DataTable Pr_Select_CC_SellFactor_GrantRanges(string GroupId,int ItemType)
        {
            base.Command_SP("Pr_Select_CC_SellFactor_GrantRanges");
            SqlCmd.Parameters.AddWithValue("@GroupId", GroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ItemType", ItemType).SqlDbType = SqlDbType.Int;
            return base.FillMethod();
        }
        public string Pr_InsUp_CC_SellFactor_GrantRange(string Id, string PersonGroupId, string FromAmount, string ToAmount, string Grant, int ItemType)
        {
            base.Command_SP("Pr_InsUp_CC_SellFactor_GrantRange");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PersonGroupId", PersonGroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FromAmount", FromAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ToAmount", ToAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Grant", Grant).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@ItemType", ItemType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Res", 0).Direction = ParameterDirection.Output;
            if (base.Execute())
                return SqlCmd.Parameters["@Res"].Value.ToString();
            else
                return "0";
        }
        /// <summary>
        /// Deletes a grant range by Id and records Parameters.UserId as the acting user.
        /// </summary>
        public bool Pr_Delete_CC_SellFactor_GrantRange(string Id)
        {
            base.Command_SP("Pr_Delete_CC_SellFactor_GrantRange");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return base.Execute();
        }


    }


}
