/*
 * Calls SQL Server stored procedures for sales reports, presence-device settings, quick-payment
 * settings, product search and a print-label product list. It returns a DataTable, a success flag
 * or an id string. Most methods follow one pattern: Command_SP names the procedure, parameters
 * with explicit SQL types are added to the inherited SqlCmd, and FillMethod or Execute runs it, so
 * Command_SP must come first and every such call reuses that shared command. Four report methods
 * and two label methods set the shared Parameters.RunScript_Type to 9 when
 * Parameters.OpenFormsForFoodCourt is set, and put it back to 0 after the call. Two methods build
 * their own SqlConnection and SqlCommand instead and log exceptions through Application_Log.
 */
#pragma warning disable CS1066
#pragma warning disable CS0168
#pragma warning disable CA1416
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Security;
using System.Data.SqlClient;
using System.ComponentModel;
using DataAccess;
using System.Data.OleDb;
using LorveVik;
using System.Net.NetworkInformation;

using DataAccess.DataProviders;

namespace BusinessLogic
{
    public partial class DBFunctions : DataBase
    {
        #region Sell Factor Report

        /// <summary>
        /// Runs the total sales report from one argument object that carries text filters and
        /// From/To bounds, and returns the table FillMethod gives back. Three other report methods
        /// below bracket their call with the same RunScript_Type handling.
        /// </summary>
        public DataTable Pr_TotalReport_Sell(DP_TotalReport_SellItems DP_Data)
        {
            // Set to 0 first so a value left by an earlier call cannot carry into this one; only
            // food-court mode raises it to 9 before the command is built.
            Parameters.RunScript_Type = 0;
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;
            // Command_SP has to run before any AddWithValue below, because all of them add to the
            // SqlCmd that is then filled.
            Command_SP("Pr_TotalReport_Sell");
            // Each AddWithValue is followed by an explicit SqlDbType, which replaces the type
            // inferred from the .NET value; the value is converted to that SQL type when the
            // command executes.
            SqlCmd.Parameters.AddWithValue("@FactorShow", DP_Data.FactorShow).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@CustomerName", DP_Data.CustomerName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CustomerPhone", DP_Data.CustomerPhone).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CustomerAddress", DP_Data.CustomerAddress).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserName", DP_Data.UserName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", DP_Data.Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@DriverName", DP_Data.DriverName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SalesmanName", DP_Data.SalesmanName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductName", DP_Data.ProductName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@TableNumber", DP_Data.TableNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PayType", DP_Data.PayType).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Category", DP_Data.Category).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UnitText", DP_Data.UnitText).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CustomerGroup", DP_Data.CustomerGroup).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FactorType2Text", DP_Data.FactorType2Text).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FactorStatusText", DP_Data.FactorStatusText).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Barcode", DP_Data.Barcode).SqlDbType = SqlDbType.NVarChar;

            // UserId is typed BigInt while CustomerId and ProductId stay NVarChar, so only UserId
            // has to hold numeric text here.
            SqlCmd.Parameters.AddWithValue("@UserId", DP_Data.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@CustomerId", DP_Data.CustomerId).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductId", DP_Data.ProductId).SqlDbType = SqlDbType.NVarChar;

            // Each amount or count filter is sent as a From/To pair of BigInt values; both ends
            // are always added, so the argument object must supply a value for each.
            SqlCmd.Parameters.AddWithValue("@FromNumber", DP_Data.FromNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ToNumber", DP_Data.ToNumber).SqlDbType = SqlDbType.BigInt;
            // SQL Server datetime starts at 1753-01-01, so a .NET DateTime earlier than that, such
            // as DateTime.MinValue, fails when the command is sent and cannot serve as an open
            // lower bound.
            SqlCmd.Parameters.AddWithValue("@FromDate", DP_Data.FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", DP_Data.ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@FromItemAmount", DP_Data.FromItemAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ToItemAmount", DP_Data.ToItemAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FromTaxAmount", DP_Data.FromTaxAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ToTaxAmount", DP_Data.ToTaxAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FromDriverAmount", DP_Data.FromDriverAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ToDriverAmount", DP_Data.ToDriverAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FromServiceAmount", DP_Data.FromServiceAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ToServiceAmount", DP_Data.ToServiceAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FromDiscountAmount", DP_Data.FromDiscountAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ToDiscountAmount", DP_Data.ToDiscountAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FromFinalAmount", DP_Data.FromFinalAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ToFinalAmount", DP_Data.ToFinalAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FromPayAmount", DP_Data.FromPayAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ToPayAmount", DP_Data.ToPayAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FromRemainAmount", DP_Data.FromRemainAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ToRemainAmount", DP_Data.ToRemainAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FromSalesmanAmount", DP_Data.FromSalesmanAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ToSalesmanAmount", DP_Data.ToSalesmanAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FromProductCount", DP_Data.FromProductCount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ToProductCount", DP_Data.ToProductCount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FromProductAmount", DP_Data.FromProductAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ToProductAmount", DP_Data.ToProductAmount).SqlDbType = SqlDbType.BigInt;
            // The bool maps to Bit as 1 for true and 0 for false.
            SqlCmd.Parameters.AddWithValue("@Shift", DP_Data.Shift).SqlDbType = SqlDbType.Bit;

            // The result is held in a local so RunScript_Type can be reset before returning.
            DataTable RetValue = FillMethod();

            // Reset after the call so later commands run with 0, including methods in this class
            // that never set the value themselves.
            Parameters.RunScript_Type = 0;
            return RetValue;
        }

        //**************************************************************************************************************
        public DataTable Pr_Select_SellFactorPayType_Report(bool Shift, DateTime FromDate, DateTime ToDate, int FactorType, string UserId, string PersonName, string UserName, string FactorComment)
        {
            // Pay-type report with its filters passed as separate arguments; RunScript_Type is
            // bracketed as in Pr_TotalReport_Sell.
            Parameters.RunScript_Type = 0;
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;
            Command_SP("Pr_Select_SellFactorPayType_Report");
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@FactorType", FactorType).SqlDbType = SqlDbType.Int;
            // UserId is a string sent as BigInt: text such as "15" converts, while an empty or
            // non-numeric string makes execution fail.
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PersonName", PersonName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserName", UserName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FactorComment", FactorComment).SqlDbType = SqlDbType.NVarChar;
            DataTable RetValue = FillMethod();

            Parameters.RunScript_Type = 0;
            return RetValue;
        }
        #endregion
        #region Presence

        /// <summary>
        /// Deletes one presence-setting row and returns Execute's success flag; RunScript_Type is
        /// not touched.
        /// </summary>
        public bool Pr_Delete_PresenceSetting(string Id)
        {
            Command_SP("Pr_Delete_PresenceSetting");
            // The string id is converted to BigInt at execution, so it must be numeric text.
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        /// <summary>
        /// Returns presence-setting rows filtered by serial, address, port and device type; Port
        /// goes as text, not as a number.
        /// </summary>
        public DataTable Pr_Select_PresenceSetting(string DeviceSerial, string IP, string Port, int DeviceType)
        {
            Command_SP("Pr_Select_PresenceSetting");
            SqlCmd.Parameters.AddWithValue("@DeviceSerial", DeviceSerial).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@IP", IP).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Port", Port).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@DeviceType", DeviceType).SqlDbType = SqlDbType.Int;
            return FillMethod();
        }

        public string Pr_InsUp_PresenceSetting(PresenceSetting Item, string UserId)
        {
            Command_SP("Pr_InsUp_PresenceSetting");
            SqlCmd.Parameters.AddWithValue("@ID", Item.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@IP", Item.IP).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Port", Item.Port).SqlDbType = SqlDbType.NVarChar;
            // The save time comes from the local clock of the machine running this code at call
            // time.
            SqlCmd.Parameters.AddWithValue("SaveDate", DateTime.Now).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@DeviceSerial", Item.DeviceSerial).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@DeviceType", Item.DeviceType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Status", Item.Status).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@IntervalGetDate", Item.IntervalGetDate).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@SystemId", Item.System_Id).SqlDbType = SqlDbType.BigInt;
            // The 0 only gives AddWithValue a value to build the parameter from; after execution
            // its Value holds what the procedure wrote back.
            SqlCmd.Parameters.AddWithValue("@RetId", 0).Direction = ParameterDirection.Output;

            // The output is read only when Execute returns true; otherwise "0" is returned, the
            // same text a procedure writing 0 would produce.
            if (Execute() == true)
                return SqlCmd.Parameters["@RetId"].Value.ToString();
            else
                return "0";
        }

        #endregion
        #region Android-kiosk
        /// <summary>
        /// Deletes a quick-payment setting on its own connection and command rather than the shared
        /// SqlCmd, so it leaves any command prepared through Command_SP as it is. It returns true
        /// only when ExecuteNonQuery finishes without throwing.
        /// </summary>
        public bool Pr_Del_QuickPaymentSettings(string id, string UserId)
        {
            // Starts false so every path that does not reach the end of the try returns false.
            bool RetValue = false;

            // A new connection per call, built from CreateConnectionString and opened only just
            // before execution.
            var Conn = new SqlConnection(CreateConnectionString());
            var Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Del_QuickPaymentSettings";
                Cmd.Parameters.AddWithValue("@id", id).SqlDbType = SqlDbType.BigInt;
                Cmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;

                // An Open failure, such as an unreachable server, lands in the same catch as a
                // procedure error.
                Conn.Open();
                Cmd.ExecuteNonQuery();
                // The affected-row count is not read, so an id that matches no row still gives
                // true.
                RetValue = true;
            }
            catch (Exception ex)
            {
                RetValue = false;
                // The log entry records the exception message, this method's name and the id that
                // was requested.
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Del_QuickPaymentSettings", "Id=" + id, "0", "");
            }
            finally
            {
                // Runs on success and failure alike; Close on a connection that never opened does
                // not throw.
                Conn.Close();
            }
            return RetValue;
        }

        /// <summary>
        /// Returns quick-payment settings for a system id and row id; no SqlDbType is set, so both
        /// strings go as NVarChar, the type AddWithValue infers for strings.
        /// </summary>
        public DataTable Pr_Select_QuickPaymentSettings(string SystemId, string Id)
        {
            Command_SP("Pr_Select_QuickPaymentSettings");
            SqlCmd.Parameters.AddWithValue("@System_Id", SystemId);
            SqlCmd.Parameters.AddWithValue("@Id", Id);
            return FillMethod();
        }

        public string Pr_Ins_QuickPaymentSettings(QuickPaymentSettings Item, string UserId)
        {
            Command_SP("Pr_Ins_QuickPaymentSettings");
            SqlCmd.Parameters.AddWithValue("@Id", Item.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ScreenType", Item.ScreenType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@VerifyPersonAfterSaveType", Item.VerifyPersonAfterSaveType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@AndroidKiosk_FactorsUserId", Item.AndroidKiosk_FactorsUserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@AndroidKiosk_FactorsBankId", Item.AndroidKiosk_FactorsBankId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@WatingTime", Item.WatingTime).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@BarcodeDeviceType", Item.BarcodeDeviceType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@AutoSendToPos", Item.AutoSendToPos).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@BackColorArgb", Item.BackColorArgb).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@BackColorScanBacode", Item.BackColorScanBacode).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ForceVerify", Item.ForceVerify).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@AutoShow", Item.CheckAutoShow).SqlDbType = SqlDbType.Int;
            // Whatever Item.UserName holds is converted to BigInt for @Userlogin, so it has to be
            // numeric.
            SqlCmd.Parameters.AddWithValue("@Userlogin", Item.UserName).SqlDbType = SqlDbType.BigInt;
            // System_Id is sent as NVarChar here, while the other ids in this method are BigInt.
            SqlCmd.Parameters.AddWithValue("@System_Id", Item.System_Id).SqlDbType = SqlDbType.NVarChar;
            // Same output-parameter pattern as @RetId above; the value is read back only after a
            // successful Execute.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            if (Execute() == true)
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }
        #endregion
        #region Sell Factor Report

        /// <summary>
        /// Pay-items report filtered by shift, date range, customer and user, with the same
        /// RunScript_Type bracketing as the other reports.
        /// </summary>
        public DataTable Pr_Select_SellFactorPayItems_Report(bool Shift, DateTime FromDate, DateTime ToDate, string CustomerId, string UserId)
        {
            Parameters.RunScript_Type = 0;
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;
            Command_SP("Pr_Select_SellFactorPayItems_Report");
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            // CustomerId goes as NVarChar, so an empty string reaches the procedure as text
            // instead of failing a numeric conversion; UserId below still needs numeric text.
            SqlCmd.Parameters.AddWithValue("@CustomerId", CustomerId).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            DataTable RetValue = FillMethod();

            Parameters.RunScript_Type = 0;
            return RetValue;
        }

        /// <summary>
        /// Same parameters and RunScript_Type bracketing as Pr_Select_SellFactorPayItems_Report,
        /// sent to the order pay-items procedure.
        /// </summary>
        public DataTable Pr_Select_OrderPayItems_Report(bool Shift, DateTime FromDate, DateTime ToDate, string CustomerId, string UserId)
        {
            Parameters.RunScript_Type = 0;
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;
            Command_SP("Pr_Select_OrderPayItems_Report");
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@CustomerId", CustomerId).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            DataTable RetValue = FillMethod();

            Parameters.RunScript_Type = 0;
            return RetValue;
        }

        /// <summary>
        /// Reads factors over Create_FoodCourt_Groups_ConnectionString with its own command, not
        /// CreateConnectionString or the shared SqlCmd. It returns the filled table, or null after
        /// logging when anything throws, so callers must check for null as well as for zero rows.
        /// </summary>
        public DataTable Pr_Select_Factors_From_Branch(DateTime FromDate, DateTime ToDate, bool Shift, String FactorNumber, String CustomerID)
        {
            SqlConnection Conn = new SqlConnection(Create_FoodCourt_Groups_ConnectionString());
            SqlCommand Cmd = new SqlCommand();
            try
            {
                Cmd.Connection = Conn;
                Cmd.CommandType = CommandType.StoredProcedure;
                Cmd.CommandText = "Pr_Select_Factors_From_Branch";
                // FactorNumber and CustomerID are NVarChar here, so empty strings are passed
                // through as text.
                Cmd.Parameters.AddWithValue("@FactorNumber", FactorNumber).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
                Cmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
                Cmd.Parameters.AddWithValue("@CustomerID", CustomerID).SqlDbType = SqlDbType.NVarChar;
                Cmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;

                var dtResult = new DataTable();
                var DA = new SqlDataAdapter();
                DA.SelectCommand = Cmd;
                // SqlDataAdapter.Fill opens a closed connection itself and closes it again
                // afterwards, which is why Conn.Open is never called in this method.
                DA.Fill(dtResult);
                return dtResult;
            }
            catch (Exception ex)
            {
                // Only the message and method name are logged, not the filter values.
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_Factors_From_Branch", "", "0", "");
                return null;
            }
            finally { Conn.Close(); }
        }
        /// <summary>
        /// Searches factors with many filters; unlike the report methods above it does not set
        /// RunScript_Type and runs with its current value.
        /// </summary>
        public DataTable Pr_Select_Factors(int Driver, string UserId, DateTime FromDate, DateTime ToDate, string FactorNumber, string KnowWay, string CustomerName, string CustomerPhone, string CustomerAddress,
                                            string FactorType, string UserName, string DriverName, string PayType, string SalesmanName, string ReagentName, string Comment, string ProductId, string ProductName, string CustomerId,
                                            int Status, int EarnProfit, string StatusText, string FinalPrice, string FoodCourt_GroupId)
        {
            Command_SP("Pr_Select_Factors");
            SqlCmd.Parameters.AddWithValue("@Driver", Driver).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            // FactorNumber, ProductId and CustomerId are strings typed BigInt, so each must be
            // numeric text; an empty string fails conversion at execution, while FinalPrice and
            // FoodCourt_GroupId stay NVarChar.
            SqlCmd.Parameters.AddWithValue("@FactorNumber", FactorNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@KnowWay", KnowWay).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CustomerName", CustomerName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CustomerPhone", CustomerPhone).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CustomerAddress", CustomerAddress).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FactorType", FactorType).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserName", UserName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@DriverName", DriverName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PayType", PayType).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SalesmanName", SalesmanName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ReagentName", ReagentName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductName", ProductName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CustomerId", CustomerId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Status", Status).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@EarnProfit", EarnProfit).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@StatusText", StatusText).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FinalPrice", FinalPrice).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FoodCourt_GroupId", FoodCourt_GroupId).SqlDbType = SqlDbType.NVarChar;

            return FillMethod();
        }
        #endregion
        #region SelectProducts

        /// <summary>
        /// Product search for the sell-factor screen with four search texts, all NVarChar; UserId
        /// must be numeric text for its BigInt parameter.
        /// </summary>
        public DataTable Pr_Select_Products_ForSellFactor(string UserId, string SearchText1, string SearchText2, string SearchText3, string SearchText4)
        {

            Command_SP("Pr_Select_Products_ForSellFactor");
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SearchText1", SearchText1).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SearchText2", SearchText2).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SearchText3", SearchText3).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SearchText4", SearchText4).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }

        /// <summary>
        /// Looks up products by barcode text; PartIndex is passed through as an Int and its meaning
        /// is left to the procedure.
        /// </summary>
        public DataTable Pr_Select_Product_ByBarcode(string SearchText, int PartIndex)
        {
            Command_SP("Pr_Select_Product_ByBarcode");
            SqlCmd.Parameters.AddWithValue("@SearchText", SearchText).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PartIndex", PartIndex).SqlDbType = SqlDbType.Int;
            return FillMethod();
        }
        #endregion
        #region PrintLabel

        // --------------------------------- Pr_Select_ProductListForPrintLable
        public DataTable Pr_Select_ProductListForPrintLable()
        {
            // Lists the current print-label rows with no filter and without changing
            // RunScript_Type.
            Command_SP("Pr_Select_ProductListForPrintLable");
            return FillMethod();
        }

        // --------------------------------- Pr_Delete_ProductListForPrintLable
        public bool Pr_Delete_ProductListForPrintLable(string Id)
        {
            // Removes one label row; Id must be numeric text for the BigInt parameter.
            Command_SP("Pr_Delete_ProductListForPrintLable");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        // --------------------------------- Pr_Truncate_ProductListForPrintLable
        public bool Pr_Truncate_ProductListForPrintLable()
        {
            // Only raises RunScript_Type to 9 in food-court mode, without setting 0 first; it is
            // reset to 0 after Execute in every case.
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;
            Command_SP("Pr_Truncate_ProductListForPrintLable");
            // The flag is kept in a local so the reset below runs before returning.
            bool RetValue = Execute();
            Parameters.RunScript_Type = 0;
            return RetValue;
        }

        // --------------------------------- Pr_Ins_ProductListForPrintLable
        public bool Pr_Ins_ProductListForPrintLable(string ProductId, string ProductName, string ProductUnit, string ProductGroup, string ProductPrice, string PersianCreaditDate,
                                                    string PersianExpireDate, string DiscountPrecent, string DiscountAmount, string FinalPrice, string Barcode, string PrintCount, string ProductName2, string ProductComment,
                                                    string ShopName, string Info1, string Info2)
        {
            // Same food-court switch as the truncate method, made before the amount conversions
            // below.
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;
            // Convert.ToDecimal parses with the current culture and the long cast drops the
            // fraction toward zero: "1250.75" becomes "1250" and "-3.9" becomes "-3". A null
            // string yields "0", while an empty or non-numeric string throws FormatException
            // before the command is built.
            DiscountAmount = ((long)Convert.ToDecimal(DiscountAmount)).ToString();
            // FinalPrice gets the same truncation so both amounts fit their BigInt parameters.
            FinalPrice = ((long)Convert.ToDecimal(FinalPrice)).ToString();
            Command_SP("Pr_Ins_ProductListForPrintLable");
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductName", ProductName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductUnit", ProductUnit).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductGroup", ProductGroup).SqlDbType = SqlDbType.NVarChar;

            // ProductPrice is not truncated and goes to BigInt as given, so it must already be
            // whole-number text.
            SqlCmd.Parameters.AddWithValue("@ProductPrice", ProductPrice).SqlDbType = SqlDbType.BigInt;
            // DiscountPrecent is sent as Float, so a fractional percentage such as "12.5" keeps
            // its fraction.
            SqlCmd.Parameters.AddWithValue("@DiscountPrecent", DiscountPrecent).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@DiscountAmount", DiscountAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FinalPrice", FinalPrice).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Barcode", Barcode).SqlDbType = SqlDbType.NVarChar;

            // Both dates are sent as plain text and are not parsed or checked here.
            SqlCmd.Parameters.AddWithValue("@PersianCreaditDate", PersianCreaditDate).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersianExpireDate", PersianExpireDate).SqlDbType = SqlDbType.NVarChar;
            // PrintCount is a string that must convert to Int at execution.
            SqlCmd.Parameters.AddWithValue("@PrintCount", PrintCount).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ProductName2", ProductName2).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductComment", ProductComment).SqlDbType = SqlDbType.NVarChar;

            SqlCmd.Parameters.AddWithValue("@ShopName", ShopName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Info1", Info1).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Info2", Info2).SqlDbType = SqlDbType.NVarChar;

            bool RetValue = Execute();
            // Reset after the insert so following commands run with 0.
            Parameters.RunScript_Type = 0;
            return RetValue;
        } 
        #endregion
    }
}
