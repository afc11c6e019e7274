/*
 * Runs stored procedures for booths, their scales and key pages, per-scale users, settings,
 * printer and message records, sales reports and stock checks, mapping each method's arguments
 * onto named, typed SQL parameters. Most methods use the inherited flow: Command_SP names the
 * procedure, parameters are added to the shared SqlCmd, and then Execute returns a bool or
 * FillMethod returns a DataTable. Insert and update methods read an output parameter back from
 * that same SqlCmd after Execute, so nothing may reuse this instance's command between the two
 * steps. The methods after the NewDibal marker instead build their own SqlConnection and
 * SqlCommand on each call, log any exception, and return null or false instead of throwing.
 */
using LorveVik;
using DataAccess;
using System;
using System.Data;
using System.Data.SqlClient;
using DataAccess.DataProviders;

namespace BusinessLogic
{
    public partial class DBFunctions : DataBase
    {
        #region scalebooths
        /// <summary>
        /// Deletes one scale row. Id is passed as a string but typed BigInt, so SqlClient converts
        /// it when the command runs and it must hold integer text. The bool result is whatever
        /// Execute reports.
        /// </summary>
        public bool Pr_Delete_OnlineScales_BoothScale(string Id)
        {
            // Every method here calls Command_SP before adding any parameter to SqlCmd, and this
            // order has to be kept.
            Command_SP("Pr_Delete_OnlineScales_BoothScale");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        public string Pr_InsUp_OnlineScales_BoothScale(string Id, string BoothId, int ScaleStatus, string Number,
            string IP, string Port, string Comment, string ScaleKeyboardType)
        {
            Command_SP("Pr_InsUp_OnlineScales_BoothScale");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@BoothId", BoothId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ScaleStatus", ScaleStatus).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Number", Number).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@IP", IP).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Port", Port).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ScaleKeyboardType", ScaleKeyboardType).SqlDbType = SqlDbType.Int;
            // The initial 0 only lets AddWithValue infer an int type. Because the direction is
            // Output, the procedure supplies the value that is read back below.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            // The value is read from the same SqlCmd after Execute. If the procedure leaves it
            // NULL, DBNull's ToString gives "" rather than "0". A real id of 0 cannot be told
            // apart from a failure.
            if (Execute()) return SqlCmd.Parameters["@ResId"].Value.ToString(); else return "0";
        }
        #endregion
        #region keys
        /// <summary>
        /// Returns the key rows for one page of a booth, passing ProductIdName as nvarchar text.
        /// Any filtering by that text happens inside the procedure.
        /// </summary>
        public DataTable Pr_Select_OnlineScale_BoothScaleKeys(string BoothId, int PageIndex, string ProductIdName)
        {
            Command_SP("Pr_Select_OnlineScale_BoothScaleKeys");
            SqlCmd.Parameters.AddWithValue("@BoothId", BoothId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PageIndex", PageIndex).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ProductIdName", ProductIdName).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }
        /// <summary>
        /// Returns candidate products for key assignment, passing booth, product text, group id and
        /// group name. GroupId is a string typed BigInt, so it must hold integer text.
        /// </summary>
        public DataTable Pr_Select_OnlineScale_Products_ForKeys(string BoothId, string ProductIdName, string GroupId, string GroupName)
        {
            Command_SP("Pr_Select_OnlineScale_Products_ForKeys");
            SqlCmd.Parameters.AddWithValue("@BoothId", BoothId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductIdName", ProductIdName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@GroupId", GroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@GroupName", GroupName).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }

        public string Pr_InsUp_OnlineScale_BoothScaleKey(string Id, string BoothId, string PageIndex, string KeyIndex,
                            string ProductId, string GroupId)
        {
            Command_SP("Pr_InsUp_OnlineScale_BoothScaleKey");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@BoothId", BoothId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PageIndex", PageIndex).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@KeyIndex", KeyIndex).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@GroupId", GroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute()) return SqlCmd.Parameters["@ResId"].Value.ToString(); else return "0";            
        }
        /// <summary>
        /// Returns the NextKey value that the procedure computes for a booth page, as text.
        /// </summary>
        public string Pr_GetNextKey_OnlineScale_BoothScaleKey(string BoothId, string PageIndex)
        {
            Command_SP("Pr_GetNextKey_OnlineScale_BoothScaleKey");
            SqlCmd.Parameters.AddWithValue("@BoothId", BoothId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PageIndex", PageIndex).SqlDbType = SqlDbType.Int;
            DataTable DT = FillMethod();
            // A null table and an empty table both fall back to "1". For example, a page with no
            // rows yields "1", but a failed query also yields "1", so this result never signals an
            // error.
            if (DT == null || DT.Rows.Count == 0)
                return "1";
            else
                return DT.Rows[0]["NextKey"].ToString();
        }
        /// <summary>
        /// Deletes one booth by its id; Id must be integer text because it is typed BigInt.
        /// </summary>
        public bool Pr_Delete_OnlineScales_Booth(string Id)
        {
            Command_SP("Pr_Delete_OnlineScales_Booth");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        /// <summary>
        /// Deletes one key. Id is converted to bigint, while KeyIndex and BoothId are sent as
        /// varchar text, so any numeric conversion of those two happens on the server side.
        /// </summary>
        public bool Pr_Delete_OnlineScale_BoothScaleKey(string Id, string KeyIndex, string BoothId)
        {
            Command_SP("Pr_Delete_OnlineScale_BoothScaleKey");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@KeyIndex", KeyIndex).SqlDbType = SqlDbType.VarChar;
            SqlCmd.Parameters.AddWithValue("@BoothId", BoothId).SqlDbType = SqlDbType.VarChar;
            return Execute();
        }

        #endregion
        #region Reports

        /// <summary>
        /// Returns report detail rows for a single FromDate plus factor, booth, scale and price
        /// values. These arrive as long and map straight to bigint with no string conversion. Which
        /// values act as filters is decided by the procedure.
        /// </summary>
        public DataTable Pr_Select_RADIN_FactorDetail(DateTime FromDate, long FactorId, long FactorNumber, long BoothId,
                long ScaleId, long FactorPrice)
        {
            Command_SP("Pr_Select_RADIN_FactorDetail");
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorNumber", FactorNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@BoothId", BoothId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ScaleId", ScaleId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorPrice", FactorPrice).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        /// <summary>
        /// Returns factor rows between FromDate and ToDate for one ScaleType, both dates sent as
        /// DateTime.
        /// </summary>
        public DataTable Pr_Select_RADIN_Factors(DateTime FromDate , DateTime ToDate , int ScaleType)
        {
            Command_SP("Pr_Select_RADIN_Factors");
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ScaleType", ScaleType).SqlDbType = SqlDbType.Int;
            return FillMethod();
        }
        /// <summary>
        /// Returns factor item rows for FromDate. ScaleNumber and FactorNumber are strings typed
        /// BigInt, so they must hold integer text, while ScaleType and ScaleStatus are sent as Int.
        /// </summary>
        public DataTable Pr_Select_RADIN_FactorItems(DateTime FromDate, string ScaleNumber, string FactorNumber, int ScaleType, int ScaleStatus)
        {
            Command_SP("Pr_Select_RADIN_FactorItems");
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ScaleNumber", ScaleNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorNumber", FactorNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ScaleType", ScaleType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ScaleStatus", ScaleStatus).SqlDbType = SqlDbType.Int;
            return FillMethod();
        }

        #endregion
        #region ScaleUsers
        /// <summary>
        /// Takes no parameters and returns every row the procedure selects.
        /// </summary>
        public DataTable Pr_Select_OnlineScale_ScaleUsers()
        {
            Command_SP("Pr_Select_OnlineScale_ScaleUsers");
            return FillMethod();
        }
        public string Pr_Ins_OnlineScale_ScaleUsers(OnlineScale_ScaleUsers_Items Data)
        {
            Command_SP("Pr_Ins_OnlineScale_ScaleUsers");
            SqlCmd.Parameters.AddWithValue("@Id", Data.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ScaleId", Data.ScaleId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Data.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@EditPlu", Data.EditPlu).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@Report", Data.Report).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@AccessSetting", Data.AccessSetting).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@ManualSale", Data.ManualSale).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@SaleChangePrice", Data.SaleChangePrice).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@SaleManualWeight", Data.SaleManualWeight).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@EditInvoice", Data.EditInvoice).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@Discount", Data.Discount).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@RejectInvoice", Data.RejectInvoice).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@SaveUserId", Data.SaveUserId).SqlDbType = SqlDbType.BigInt;
            // Same output handling as in the other inserts: the type is inferred from 0, and the
            // value is read back after Execute.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute()) return SqlCmd.Parameters["@ResId"].Value.ToString(); else return "0";
        }
        /// <summary>
        /// Deletes a scale-user row by Id and passes UserId alongside. Both must be integer text
        /// because both are typed BigInt.
        /// </summary>
        public bool Pr_Delete_OnlineScale_ScaleUsers(string Id, string UserId)
        {
            Command_SP("Pr_Delete_OnlineScale_ScaleUsers");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        #endregion
        #region ScaleSettings
        /// <summary>
        /// Takes no parameters and returns all settings rows from the procedure.
        /// </summary>
        public DataTable Pr_Select_OnlineScale_ScaleSettings()
        {
            Command_SP("Pr_Select_OnlineScale_ScaleSettings");
            return FillMethod();
        }
        /// <summary>
        /// Inserts or updates a scale's settings from Data. Unlike the scale-user insert, it
        /// returns only Execute's bool, so the caller gets no row id back.
        /// </summary>
        public bool Pr_InsUp_OnlineScale_ScaleSettings(DP_OnlineScale_ScaleSettings Data)
        {
            Command_SP("Pr_InsUp_OnlineScale_ScaleSettings");
            SqlCmd.Parameters.AddWithValue("@Id", Data.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SaveUserId", Data.SaveUserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ScaleId", Data.ScaleId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Beep", Data.Beep).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@CurrencyType", Data.CurrencyType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PackingTareActive", Data.PackingTareActive).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@DisplayBrightness", Data.DisplayBrightness).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@MemoryMap", Data.MemoryMap).SqlDbType = SqlDbType.Bit;
            return Execute();
        }
        /// <summary>
        /// Deletes a settings row by Id and passes UserId; both are converted to bigint.
        /// </summary>
        public bool Pr_Delete_OnlineScale_ScaleSettings(string Id, string UserId)
        {
            Command_SP("Pr_Delete_OnlineScale_ScaleSettings");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        #endregion
        #region ScalePrinter
        /// <summary>
        /// Takes no parameters and returns all printer rows from the procedure.
        /// </summary>
        public DataTable Pr_Select_OnlineScale_ScalePrinter()
        {
            Command_SP("Pr_Select_OnlineScale_ScalePrinter");
            return FillMethod();
        }
        /// <summary>
        /// Inserts or updates a scale's printer options from Data. The font sizes, type, count and
        /// colour are sent as Int, the titles as nvarchar, and the logo flag as Bit. The result is
        /// Execute's bool only.
        /// </summary>
        public bool Pr_InsUp_OnlineScale_ScalePrinter(DP_OnlineScale_ScalePrinter Data)
        {
            Command_SP("Pr_InsUp_OnlineScale_ScalePrinter");
            SqlCmd.Parameters.AddWithValue("@Id", Data.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SaveUserId", Data.SaveUserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ScaleId", Data.ScaleId).SqlDbType = SqlDbType.BigInt;            
            SqlCmd.Parameters.AddWithValue("@HeaderFontSize", Data.HeaderFontSize).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@TitleFontSize", Data.TitleFontSize).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PrintType", Data.PrintType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PrintCount", Data.PrintCount).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PrintColor", Data.PrintColor).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@UpperTitle", Data.UpperTitle).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@LowerTitle", Data.LowerTitle).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PrintReceiptLogo", Data.PrintReceiptLogo).SqlDbType = SqlDbType.Bit;
            return Execute();
        }
        /// <summary>
        /// Deletes a printer row by Id and passes UserId; both must be integer text.
        /// </summary>
        public bool Pr_Delete_OnlineScale_ScalePrinter(string Id, string UserId)
        {
            Command_SP("Pr_Delete_OnlineScale_ScalePrinter");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        #endregion
        #region ScaleSendMessage

        /// <summary>
        /// Takes no parameters and returns all message rows from the procedure.
        /// </summary>
        public DataTable Pr_Select_OnlineScale_ScaleSendMessage()
        {
            Command_SP("Pr_Select_OnlineScale_ScaleSendMessage");
            return FillMethod();
        }
        /// <summary>
        /// Inserts or updates a message for a scale: Duration as Int, Beep as Bit, and the title
        /// and text as nvarchar. The result is Execute's bool only.
        /// </summary>
        public bool Pr_InsUp_OnlineScale_ScaleSendMessage(DP_OnlineScale_ScaleSendMessage Data)
        {
            Command_SP("Pr_InsUp_OnlineScale_ScaleSendMessage");
            SqlCmd.Parameters.AddWithValue("@Id", Data.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SaveUserId", Data.SaveUserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ScaleId", Data.ScaleId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Duration", Data.Duration).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Beep", Data.Beep).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@MessageTitle", Data.MessageTitle).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@MessageText", Data.MessageText).SqlDbType = SqlDbType.NVarChar;
            return Execute();
        }
        /// <summary>
        /// Deletes a message row by Id and passes UserId; both are converted to bigint.
        /// </summary>
        public bool Pr_Delete_OnlineScale_ScaleSendMessage(string Id, string UserId)
        {
            Command_SP("Pr_Delete_OnlineScale_ScaleSendMessage");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        #endregion
        //ریدین جدید
        #region NewDibal
        public DataTable Pr_Select_OnlineScale_ItemsForSendToScales(string ScaleId)
        {
            // Builds a fresh connection and command for this call instead of using the shared
            // SqlCmd, so it neither reads nor changes that command's state.
            SqlConnection Scon = new SqlConnection(CreateConnectionString());
            SqlCommand Scom = new SqlCommand();
            try
            {
                Scom.Connection = Scon;
                Scom.CommandType = CommandType.StoredProcedure;
                Scom.CommandText = "Pr_Select_OnlineScale_ItemsForSendToScales";
                Scom.Parameters.AddWithValue("@ScaleId", ScaleId).SqlDbType = SqlDbType.BigInt;

                // Fill is given a closed connection, so SqlDataAdapter opens it for the query and
                // closes it again afterwards.
                DataTable MyDt = new DataTable();

                SqlDataAdapter MyDa = new SqlDataAdapter();
                MyDa.SelectCommand = Scom;
                MyDa.Fill(MyDt);
                return MyDt;
            }
            catch (Exception Ex)
            {
                // On any exception, the message is logged together with the procedure name, and
                // null is returned. Callers must treat null as an error and an empty table as "no
                // rows".
                Application_Log.Write_To_LogFile(Ex.Message, "Pr_Select_OnlineScale_ItemsForSendToScales", "", "0", "");
                return null;
            }
            finally
            {
                // Close is harmless on a connection that was never opened, and it runs after the
                // return value has been chosen.
                Scon.Close();
            }
        }
        /// <summary>
        /// Uses the same self-contained pattern as the method above, for the ScaleUsers_ForSend
        /// procedure: null on error, otherwise the filled table for ScaleId.
        /// </summary>
        public DataTable Pr_Select_OnlineScale_ScaleUsers_ForSend(string ScaleId)
        {
            SqlConnection Scon = new SqlConnection(CreateConnectionString());
            SqlCommand Scom = new SqlCommand();
            try
            {
                Scom.Connection = Scon;
                Scom.CommandType = CommandType.StoredProcedure;
                Scom.CommandText = "Pr_Select_OnlineScale_ScaleUsers_ForSend";
                Scom.Parameters.AddWithValue("@ScaleId", ScaleId).SqlDbType = SqlDbType.BigInt;

                DataTable MyDt = new DataTable();

                SqlDataAdapter MyDa = new SqlDataAdapter();
                MyDa.SelectCommand = Scom;
                MyDa.Fill(MyDt);
                return MyDt;
            }
            catch (Exception Ex)
            {
                Application_Log.Write_To_LogFile(Ex.Message, "Pr_Select_OnlineScale_ScaleUsers_ForSend", "", "0", "");
                return null;
            }
            finally
            {
                Scon.Close();
            }
        }
        /// <summary>
        /// Uses the same self-contained pattern, returning the settings rows that the procedure
        /// selects for ScaleId, or null after logging an exception.
        /// </summary>
        public DataTable Pr_Select_OnlineScale_ScaleSettings_ForSend(string ScaleId)
        {
            SqlConnection Scon = new SqlConnection(CreateConnectionString());
            SqlCommand Scom = new SqlCommand();
            try
            {
                Scom.Connection = Scon;
                Scom.CommandType = CommandType.StoredProcedure;
                Scom.CommandText = "Pr_Select_OnlineScale_ScaleSettings_ForSend";
                Scom.Parameters.AddWithValue("@ScaleId", ScaleId).SqlDbType = SqlDbType.BigInt;

                DataTable MyDt = new DataTable();

                SqlDataAdapter MyDa = new SqlDataAdapter();
                MyDa.SelectCommand = Scom;
                MyDa.Fill(MyDt);
                return MyDt;
            }
            catch (Exception Ex)
            {
                Application_Log.Write_To_LogFile(Ex.Message, "Pr_Select_OnlineScale_ScaleSettings_ForSend", "", "0", "");
                return null;
            }
            finally
            {
                Scon.Close();
            }
        }
        /// <summary>
        /// Uses the same self-contained pattern, returning the printer rows selected for ScaleId,
        /// or null when an exception was logged.
        /// </summary>
        public DataTable Pr_Select_OnlineScale_ScalePrinter_ForSend(string ScaleId)
        {
            SqlConnection Scon = new SqlConnection(CreateConnectionString());
            SqlCommand Scom = new SqlCommand();
            try
            {
                Scom.Connection = Scon;
                Scom.CommandType = CommandType.StoredProcedure;
                Scom.CommandText = "Pr_Select_OnlineScale_ScalePrinter_ForSend";
                Scom.Parameters.AddWithValue("@ScaleId", ScaleId).SqlDbType = SqlDbType.BigInt;

                DataTable MyDt = new DataTable();

                SqlDataAdapter MyDa = new SqlDataAdapter();
                MyDa.SelectCommand = Scom;
                MyDa.Fill(MyDt);
                return MyDt;
            }
            catch (Exception Ex)
            {
                Application_Log.Write_To_LogFile(Ex.Message, "Pr_Select_OnlineScale_ScalePrinter_ForSend", "", "0", "");
                return null;
            }
            finally
            {
                Scon.Close();
            }
        }
        /// <summary>
        /// Uses the same self-contained pattern, returning the message rows selected for ScaleId,
        /// or null when an exception was logged.
        /// </summary>
        public DataTable Pr_Select_OnlineScale_ScaleSendMessage_ForSend(string ScaleId)
        {
            SqlConnection Scon = new SqlConnection(CreateConnectionString());
            SqlCommand Scom = new SqlCommand();
            try
            {
                Scom.Connection = Scon;
                Scom.CommandType = CommandType.StoredProcedure;
                Scom.CommandText = "Pr_Select_OnlineScale_ScaleSendMessage_ForSend";
                Scom.Parameters.AddWithValue("@ScaleId", ScaleId).SqlDbType = SqlDbType.BigInt;

                DataTable MyDt = new DataTable();

                SqlDataAdapter MyDa = new SqlDataAdapter();
                MyDa.SelectCommand = Scom;
                MyDa.Fill(MyDt);
                return MyDt;
            }
            catch (Exception Ex)
            {
                Application_Log.Write_To_LogFile(Ex.Message, "Pr_Select_OnlineScale_ScaleSendMessage_ForSend", "", "0", "");
                return null;
            }
            finally
            {
                Scon.Close();
            }
        }
        /// <summary>
        /// Runs the AfterSend delete for RefType and ScaleId on its own connection. It returns true
        /// only when ExecuteNonQuery completes without throwing; any exception is logged and gives
        /// false.
        /// </summary>
        public bool Pr_Delete_OnlineScale_ItemsForSendToScales_AfterSend(int RefType, string ScaleId)
        {
            bool flag = false;
            SqlConnection Scon = new SqlConnection(CreateConnectionString());
            SqlCommand Scom = new SqlCommand();
            try
            {
                Scom.Connection = Scon;
                Scom.CommandType = CommandType.StoredProcedure;
                Scom.CommandText = "Pr_Delete_OnlineScale_ItemsForSendToScales_AfterSend";
                Scom.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.Int;
                Scom.Parameters.AddWithValue("@ScaleId", ScaleId).SqlDbType = SqlDbType.BigInt;
                // The connection is opened explicitly because ExecuteNonQuery, unlike Fill, does
                // not open a closed connection itself.
                Scon.Open();
                Scom.ExecuteNonQuery();
                flag = true;
            }
            catch (Exception Ex)
            {
                flag = false;
                // Records the inputs with the error. For example, RefType 3 and ScaleId "12"
                // produce "RefType=3 - ScaleId=12".
                string IDS = "RefType=" + RefType.ToString() + " - ScaleId=" + ScaleId;
                Application_Log.Write_To_LogFile(Ex.Message, "Pr_Delete_OnlineScale_ItemsForSendToScales_AfterSend", IDS, "0", "");
            }
            finally
            {
                Scon.Close();
            }
            return flag;
        }

        /// <summary>
        /// Runs the factor-clear procedure for ScaleNumber on the shared SqlCmd, passing UserId as
        /// well. Both strings are typed BigInt and must hold integer text.
        /// </summary>
        public bool Pr_Clear_OnlineScale_Factors(string ScaleNumber, string UserId)
        {
            Command_SP("Pr_Clear_OnlineScale_Factors");
            SqlCmd.Parameters.AddWithValue("@ScaleNumber", ScaleNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        public string Pr_Check_Analysis_ForProducts(DateTime Date, string ProductIds)
        {
            Command_SP("Pr_Check_Analysis_ForProducts");
            SqlCmd.Parameters.AddWithValue("@Date", Date).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ProductIds", ProductIds).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Res", 0).Direction = ParameterDirection.Output;
            if (Execute()) return SqlCmd.Parameters["@Res"].Value.ToString(); else return "0";
        }
        /// <summary>
        /// Count is a string typed Float, so SqlClient must convert it to a double and it has to
        /// parse as a number. Products is one nvarchar string, and FromAndroid is sent as Int.
        /// </summary>
        public DataTable Pr_Check_ProductionAnalysis_ForSale(string ProductId, string Count, int FromAndroid, string Products)
        {
            Command_SP("Pr_Check_ProductionAnalysis_ForSale");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Count", Count).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@Products", Products).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FromAndroid", FromAndroid).SqlDbType = SqlDbType.Int;
            return FillMethod();
        }
        /// <summary>
        /// Passes Products as nvarchar, FactorId as bigint, FactorType as Int and FactorDate as
        /// DateTime. It returns whatever rows the procedure produces from FillMethod.
        /// </summary>
        public DataTable Pr_Check_ProductCounts_BeforSaveFactor(string Products, string FactorId, int FactorType, DateTime FactorDate)
        {
            Command_SP("Pr_Check_ProductCounts_BeforSaveFactor");
            SqlCmd.Parameters.AddWithValue("@Products", Products).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorType", FactorType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@FactorDate", FactorDate).SqlDbType = SqlDbType.DateTime;
            return FillMethod();
        }
        /// <summary>
        /// Returns detail rows for one FromDate, factor number, scale and price. The long arguments
        /// map directly to bigint, and no booth or factor id is passed, unlike the report detail
        /// query above.
        /// </summary>
        public DataTable Pr_Select_DibalNew_FactorDetail(DateTime FromDate, long FactorNumber, long ScaleId,
                long FactorPrice)
        {
            Command_SP("Pr_Select_DibalNew_FactorDetail");
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@FactorNumber", FactorNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ScaleId", ScaleId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorPrice", FactorPrice).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        #endregion
    }
}
