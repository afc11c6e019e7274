/*
 * Wraps SQL Server stored procedures for box closes, storages and storage transfers, product
 * units, dashboard and card settings, saved reports, comments and SMS texts, and several lookup
 * lists. Nearly every method follows one pattern: call Command_SP with the procedure name, add
 * typed parameters to the shared SqlCmd, then return FillMethod's table for reads or Execute's
 * bool for writes. Insert and update methods also add an @ResId or @ResCode output parameter and
 * read it back only when Execute succeeds, returning "0" otherwise. The saved report, comment and
 * SMS methods set Parameters.RunScript_Type from Parameters.OpenFormsForFoodCourt before building
 * the command and set it back to 0 afterwards. Pr_Select_FactorLogs alone skips SqlCmd and builds
 * its own connection, command and adapter.
 */
using DataAccess;
using System;
using System.Data;

using LorveVik;

using DataAccess.DataProviders;
using System.Data.SqlClient;

namespace BusinessLogic
{
    public partial class DBFunctions : DataBase
    {
        #region BoxCloses
        /// <summary>
        /// Both bounds are sent as full DateTime values exactly as given; nothing here trims them
        /// to whole days, so a ToDate at midnight is passed as that exact instant.
        /// </summary>
        public DataTable Pr_Select_BoxCloses(DateTime FromDate, DateTime ToDate)
        {
            Command_SP("Pr_Select_BoxCloses");
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;

            return FillMethod();
        }
        /// <summary>
        /// UserId and DestinationBoxId arrive as strings but are typed BigInt, so each must be
        /// numeric text such as "42". ADO.NET converts them when the command runs, not when the
        /// parameter is added, so bad text fails at Execute time.
        /// </summary>
        public bool Pr_InsUp_BoxCloses(string UserId, string DestinationBoxId, string Comment)
        {
            Command_SP("Pr_InsUp_BoxCloses");
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@DestinationBoxId", DestinationBoxId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            return Execute();
        }
        /// <summary>
        /// UserId is passed beside the row Id, so the procedure receives both the row to remove and
        /// the user asking for it; the result is Execute's bool.
        /// </summary>
        public bool Pr_Delete_BoxCloses(string Id, string UserId)
        {
            Command_SP("Pr_Delete_BoxCloses");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        #endregion
        #region Storages
        /// <summary>
        /// All four filters are always sent. Id and Code go as BigInt, so each must be numeric text
        /// even when the caller means no filter on them, while Title and Comment go as NVarChar
        /// text.
        /// </summary>
        public DataTable Pr_Select_Storages(string Id, string Code, string Title, string Comment)
        {
            Command_SP("Pr_Select_Storages");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Code", Code).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }
        /// <summary>
        /// Asks the database for the next storage code through an output parameter and always
        /// returns a non-zero code string.
        /// </summary>
        public string Pr_Get_Next_StorageCode()
        {
            Command_SP("Pr_Get_Next_StorageCode");
            // AddWithValue with the int 0 gives the output parameter an Int type. After a
            // successful run its Value holds what the procedure wrote.
            SqlCmd.Parameters.AddWithValue("@ResCode", 0).Direction = ParameterDirection.Output;
            string ResCode = "0";
            // The output is read only after a successful Execute; on failure ResCode keeps its
            // starting "0".
            if (Execute()) ResCode = SqlCmd.Parameters["@ResCode"].Value.ToString();
            // Folds both failure and a zero result into "1". If Execute fails, "0" becomes "1"; if
            // the procedure returns 15, "15" is returned unchanged.
            if (ResCode == "0") ResCode = "1";
            return ResCode;
        }
        /// <summary>
        /// One call serves insert and update alike, keyed by the Id passed in. The new or updated
        /// row id comes back as a string, and "0" marks failure, so callers must test for "0"
        /// before using the result.
        /// </summary>
        public string Pr_InsUp_Storages(string Id, string Code, string Title, string Comment, string UserId)
        {
            Command_SP("Pr_InsUp_Storages");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Code", Code).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            // Reading @ResId only inside the success branch keeps an unset output value from being
            // returned after a failed run.
            if (Execute()) return SqlCmd.Parameters["@ResId"].Value.ToString();
            else return "0";
        }
        #endregion
        #region StorageTransfers
        /// <summary>
        /// SearchDate goes as a bit next to the date range. FromDate and ToDate are sent whatever
        /// its value, so callers must still pass valid dates when SearchDate is false.
        /// </summary>
        public DataTable Pr_Select_StorageTransfers(bool SearchDate, DateTime FromDate, DateTime ToDate,
            string Number, string Username, string SourceStorageName, string SourcePersonName,
            string DestinationStorageName, string DestinationPersonName, string Comment)
        {
            Command_SP("Pr_Select_StorageTransfers");
            SqlCmd.Parameters.AddWithValue("@SearchDate", SearchDate).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@Number", Number).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Username", Username).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SourceStorageName", SourceStorageName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SourcePersonName", SourcePersonName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@DestinationStorageName", DestinationStorageName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@DestinationPersonName", DestinationPersonName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }
        /// <summary>
        /// HallName, TableName and TableNumber are all sent as NVarChar text, so TableNumber is
        /// passed as text and is not converted to a number here.
        /// </summary>
        public DataTable Pr_Select_FactorTable_Report(DateTime FromDate, DateTime ToDate,
    string HallName, string TableName, string TableNumber)
        {
            Command_SP("Pr_Select_FactorTable_Report");
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@HallName", HallName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@TableName", TableName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@TableNumber", TableNumber).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }
        /// <summary>
        /// Works like Pr_Get_Next_StorageCode but for transfer numbers: a failed call or a zero
        /// result both yield "1".
        /// </summary>
        public string Pr_Get_Next_StorageTransferNumber()
        {
            Command_SP("Pr_Get_Next_StorageTransferNumber");
            SqlCmd.Parameters.AddWithValue("@ResCode", 0).Direction = ParameterDirection.Output;
            string ResCode = "0";
            if (Execute()) ResCode = SqlCmd.Parameters["@ResCode"].Value.ToString();
            if (ResCode == "0") ResCode = "1";
            return ResCode;
        }
        /// <summary>
        /// StorageTransferId is typed BigInt. The string id returned by Pr_InsUp_StorageTransfers
        /// has the form this method and Pr_Ins_StorageTransferItems take.
        /// </summary>
        public DataTable Pr_Select_StorageTransferItems(string StorageTransferId)
        {
            Command_SP("Pr_Select_StorageTransferItems");
            SqlCmd.Parameters.AddWithValue("@StorageTransferId", StorageTransferId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        /// <summary>
        /// Number is typed BigInt here, while Pr_Select_StorageTransfers sends its Number filter as
        /// NVarChar, so the value saved here must be numeric text such as the one
        /// Pr_Get_Next_StorageTransferNumber returns.
        /// </summary>
        public string Pr_InsUp_StorageTransfers(string Id, DateTime Date, string UserId, string Number,
            string SourceStorageId, string SourcePersonId, string DestinationStorageId,
            string DestinationPersonId, string Comment)
        {
            Command_SP("Pr_InsUp_StorageTransfers");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Date", Date).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Number", Number).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SourceStorageId", SourceStorageId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SourcePersonId", SourcePersonId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@DestinationStorageId", DestinationStorageId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@DestinationPersonId", DestinationPersonId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            // The id read back here is the key later passed as StorageTransferId when items are
            // added; "0" means nothing was saved.
            if (Execute()) return SqlCmd.Parameters["@ResId"].Value.ToString();
            else return "0";
        }
        /// <summary>
        /// Adds one product line to a transfer. ProductCount is typed Float, so a string such as
        /// "2.5" is converted to a double when the command runs.
        /// </summary>
        public bool Pr_Ins_StorageTransferItems(string StorageTransferId, string ProductId,
            string ProductCount, string Comment)
        {
            Command_SP("Pr_Ins_StorageTransferItems");
            SqlCmd.Parameters.AddWithValue("@StorageTransferId", StorageTransferId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductCount", ProductCount).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            // Counts attempts; the same prepared SqlCmd, with identical parameter values, is
            // executed up to three times.
            int i = 0;
            while (i < 3)
            {
                // i is raised before each attempt. After the third failure i equals 3, the loop
                // ends and false is returned; the first success returns true at once.
                i++;
                if (Execute()) return true;
            }
            return false;
        }
        /// <summary>
        /// Removes a transfer by Id and passes the acting UserId too; the result is Execute's bool.
        /// </summary>
        public bool Pr_Delete_StorageTransfers(string Id, string UserId)
        {
            Command_SP("Pr_Delete_StorageTransfers");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        #endregion
        #region Report Storage Transfers
        /// <summary>
        /// Returns the procedure's rows for one transfer Id as a table, with Id typed BigInt.
        /// </summary>
        public DataTable Pr_Select_StorageTransferInfo(string Id)
        {
            Command_SP("Pr_Select_StorageTransferInfo");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        #endregion
        #region Factors

        /// <summary>
        /// Returns a table, not a bool, so the caller reads the permission result from the rows.
        /// FactorType goes as Int and FactorId as BigInt.
        /// </summary>
        public DataTable Pr_Check_Allow_ChangePerson_Factors(int FactorType, string FactorId)
        {
            Command_SP("Pr_Check_Allow_ChangePerson_Factors");
            SqlCmd.Parameters.AddWithValue("@FactorType", FactorType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        #endregion
        #region ProductUnits
        /// <summary>
        /// Takes no parameters and returns every row the procedure yields.
        /// </summary>
        public DataTable Pr_Select_ProductUnits()
        {
            Command_SP("Pr_Select_ProductUnits");
            return FillMethod();
        }
        /// <summary>
        /// Fields of the DP_ProductUnitItems object are mapped one by one: Id BigInt, Code and
        /// UnitType Int, and Title NVarChar. Like the other InsUp methods, the saved id is returned
        /// as a string, or "0" on failure.
        /// </summary>
        public string Pr_InsUp_ProductUnits(DP_ProductUnitItems Data, string UserId)
        {
            Command_SP("Pr_InsUp_ProductUnits");
            SqlCmd.Parameters.AddWithValue("@Id", Data.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Code", Data.Code).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Title", Data.Title).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UnitType", Data.UnitType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute()) return SqlCmd.Parameters["@ResId"].Value.ToString();
            else return "0";
        }
        #endregion

        #region DashboardSettings
        /// <summary>
        /// Reads the dashboard settings rows with no filter.
        /// </summary>
        public DataTable Pr_Select_DashboardSettings()
        {
            Command_SP("Pr_Select_DashboardSettings");
            return FillMethod();
        }
        /// <summary>
        /// Sends connection and shop details as separate parameters. PackNumber and UserId are
        /// typed BigInt, ServerStatus and SendToServerStatus go as Int, and the rest as NVarChar
        /// text.
        /// </summary>
        public bool Pr_Ins_DashboardSettings(string PackNumber, string ShopName, string DBName, string ServerIP,
            string ServerInstance, string ServerUserName, string ServerPassword, int ServerStatus,
            int SendToServerStatus, string UserId)
        {
            Command_SP("Pr_Ins_DashboardSettings");
            SqlCmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ShopName", ShopName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@DBName", DBName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ServerIP", ServerIP).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ServerInstance", ServerInstance).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ServerUserName", ServerUserName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ServerPassword", ServerPassword).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ServerStatus", ServerStatus).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@SendToServerStatus", SendToServerStatus).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        #endregion

        #region MifareSettings
        /// <summary>
        /// SystemId is typed BigInt and selects which settings rows come back.
        /// </summary>
        public DataTable Pr_Select_MifareSettings(string SystemId)
        {
            Command_SP("Pr_Select_MifareSettings");
            SqlCmd.Parameters.AddWithValue("@SystemId", SystemId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        /// <summary>
        /// The two bools are sent as Bit. The saved id is returned as a string, or "0" when Execute
        /// fails.
        /// </summary>
        public string Pr_InsUp_MifareSettings(string Id, string UserId, string SystemId,
            bool SaveInfoToCard, bool GetCardInfo)
        {
            Command_SP("Pr_InsUp_MifareSettings");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SystemId", SystemId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SaveInfoToCard", SaveInfoToCard).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@GetCardInfo", GetCardInfo).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute()) return SqlCmd.Parameters["@ResId"].Value.ToString();
            else return "0";
        }
        #endregion
        #region MifareFactors
        public string Pr_InsUp_MifareFactors(string UserId, string CardNumber, int FactorType, string FactorId)
        {
            Command_SP("Pr_InsUp_MifareFactors");
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@CardNumber", CardNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FactorType", FactorType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute()) return SqlCmd.Parameters["@ResId"].Value.ToString();
            else return "0";
        }

        /// <summary>
        /// Looks up rows by the text card number; it must match the form used in
        /// Pr_InsUp_MifareFactors to find the same card.
        /// </summary>
        public DataTable Pr_Select_MifareCard_Factors(string CardNumber)
        {
            Command_SP("Pr_Select_MifareCard_Factors");
            SqlCmd.Parameters.AddWithValue("@CardNumber", CardNumber).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }


        /// <summary>
        /// Clears the rows linked to one card number and passes the acting UserId; the result is
        /// Execute's bool.
        /// </summary>
        public bool Pr_Clean_MifareCard_Factors(string CardNumber, string UserId)
        {
            Command_SP("Pr_Clean_MifareCard_Factors");
            SqlCmd.Parameters.AddWithValue("@CardNumber", CardNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        /// <summary>
        /// Deletes one settings row by Id together with the acting UserId.
        /// </summary>
        public bool Pr_Delete_MifareSettings(string Id, string UserId)
        {
            Command_SP("Pr_Delete_MifareSettings");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        #endregion

        #region SavedReports
        /// <summary>
        /// Saves a report definition: the report and sub-report as Int, the date range, the
        /// selected columns and twelve free text parameters, all NVarChar except the ids and ints.
        /// </summary>
        public string Pr_InsUp_SavedReports(string Id, string UserId, string ReportTitle,
            int Report, int SubReport,
            DateTime FromDate, DateTime ToDate,
            string SelectedColumns,
            string Param1, string Param2, string Param3, string Param4, string Param5,
            string Param6, string Param7, string Param8, string Param9, string Param10,
            string Param11, string Param12, string Comment)
        {
            // Starting from 0 keeps a value left by an earlier call from carrying into this one.
            Parameters.RunScript_Type = 0;


            // The value 9 is set only when Parameters.OpenFormsForFoodCourt is true, and always
            // before Command_SP builds the command.
            if (Parameters.OpenFormsForFoodCourt) Parameters.RunScript_Type = 9;

            Command_SP("Pr_InsUp_SavedReports");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ReportTitle", ReportTitle).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Report", Report).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@SubReport", SubReport).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@SelectedColumns", SelectedColumns).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Param1", Param1).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Param2", Param2).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Param3", Param3).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Param4", Param4).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Param5", Param5).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Param6", Param6).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Param7", Param7).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Param8", Param8).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Param9", Param9).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Param10", Param10).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Param11", Param11).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Param12", Param12).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            string ResId = "0";
            // The id is taken only on success, so a failed save returns "0".
            if (Execute()) ResId = SqlCmd.Parameters["@ResId"].Value.ToString();

            // Restores 0 after the command has run, so later calls that never touch this setting
            // start from the default.
            Parameters.RunScript_Type = 0;
            return ResId;
        }
        /// <summary>
        /// Uses the same set-run-reset sequence around RunScript_Type as Pr_InsUp_SavedReports. The
        /// table is held in res so the reset can run before it is returned.
        /// </summary>
        public DataTable Pr_Select_SavedReports(string Id, int Report)
        {
            Parameters.RunScript_Type = 0;


            if (Parameters.OpenFormsForFoodCourt) Parameters.RunScript_Type = 9;

            Command_SP("Pr_Select_SavedReports");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Report", Report).SqlDbType = SqlDbType.Int;

            DataTable res = FillMethod();
            Parameters.RunScript_Type = 0;
            return res;
        }
        /// <summary>
        /// Deletes a saved report by Id with the acting UserId, wrapped in the same RunScript_Type
        /// set and reset.
        /// </summary>
        public bool Pr_Delete_SavedReport(string Id, string UserId)
        {
            Parameters.RunScript_Type = 0;


            if (Parameters.OpenFormsForFoodCourt) Parameters.RunScript_Type = 9;

            Command_SP("Pr_Delete_SavedReport");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            bool res = Execute();
            Parameters.RunScript_Type = 0;
            return res;
        }
        #endregion

        #region SavedComments
        /// <summary>
        /// Saves a titled comment and returns its id, or "0" on failure, with RunScript_Type set to
        /// 9 for the food court case and reset to 0 afterwards.
        /// </summary>
        public string Pr_InsUp_SavedComments(string Id, string UserId, string Title, string Comment)
        {
            Parameters.RunScript_Type = 0;


            if (Parameters.OpenFormsForFoodCourt) Parameters.RunScript_Type = 9;

            Command_SP("Pr_InsUp_SavedComments");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            string ResId = "0";
            if (Execute()) ResId = SqlCmd.Parameters["@ResId"].Value.ToString();

            Parameters.RunScript_Type = 0;
            return ResId;
        }
        /// <summary>
        /// Filters saved comments by Id, Title and Comment. Id is typed BigInt, so it must be
        /// numeric text.
        /// </summary>
        public DataTable Pr_Select_SavedComments(string Id, string Title, string Comment)
        {
            Parameters.RunScript_Type = 0;


            if (Parameters.OpenFormsForFoodCourt) Parameters.RunScript_Type = 9;

            Command_SP("Pr_Select_SavedComments");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;

            DataTable res = FillMethod();
            Parameters.RunScript_Type = 0;
            return res;
        }
        /// <summary>
        /// Removes a saved comment. The bool from Execute is stored before RunScript_Type is reset
        /// so the reset always runs ahead of the return.
        /// </summary>
        public bool Pr_Delete_SavedComments(string Id, string UserId)
        {
            Parameters.RunScript_Type = 0;

            if (Parameters.OpenFormsForFoodCourt) Parameters.RunScript_Type = 9;

            Command_SP("Pr_Delete_SavedComments");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            bool res = Execute();
            Parameters.RunScript_Type = 0;
            return res;
        }
        #endregion

        #region SavedSMSTexts
        /// <summary>
        /// Saves an SMS text of a given SMSType and returns its id, or "0" when Execute fails.
        /// </summary>
        public string Pr_Ins_SavedSMSTexts(string Id, string UserId, int SMSType, string Title, string MessageText, string Comment)
        {
            Parameters.RunScript_Type = 0;

            if (Parameters.OpenFormsForFoodCourt) Parameters.RunScript_Type = 9;

            Command_SP("Pr_Ins_SavedSMSTexts");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SMSType", SMSType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@MessageText", MessageText).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            string ResId = "0";
            if (Execute()) ResId = SqlCmd.Parameters["@ResId"].Value.ToString();

            Parameters.RunScript_Type = 0;
            return ResId;
        }
        /// <summary>
        /// Returns the saved texts of one SMSType, using the same RunScript_Type sequence as the
        /// other saved-item methods.
        /// </summary>
        public DataTable Pr_Select_SavedSMSTexts(int SMSType)
        {
            Parameters.RunScript_Type = 0;

            if (Parameters.OpenFormsForFoodCourt) Parameters.RunScript_Type = 9;

            Command_SP("Pr_Select_SavedSMSTexts");
            SqlCmd.Parameters.AddWithValue("@SMSType", SMSType).SqlDbType = SqlDbType.Int;
            DataTable res = FillMethod();
            Parameters.RunScript_Type = 0;
            return res;
        }
        /// <summary>
        /// Deletes one saved SMS text by Id with the acting UserId.
        /// </summary>
        public bool Pr_Delete_SavedSMSText(string Id, string UserId)
        {
            Parameters.RunScript_Type = 0;

            if (Parameters.OpenFormsForFoodCourt) Parameters.RunScript_Type = 9;

            Command_SP("Pr_Delete_SavedSMSText");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            bool res = Execute();
            Parameters.RunScript_Type = 0;
            return res;
        }
        #endregion

        #region SMSParams
        /// <summary>
        /// Reads the SMS parameter rows with no filter.
        /// </summary>
        public DataTable Pr_Select_SMSParams_Info()
        {
            Command_SP("Pr_Select_SMSParams_Info");
            return FillMethod();
        }
        #endregion

        #region Factor Logs
        /// <summary>
        /// Unlike the other methods, this one uses its own SqlConnection and SqlCommand and does
        /// not touch SqlCmd or Parameters.RunScript_Type. The food court choice comes from the
        /// argument, not from Parameters.OpenFormsForFoodCourt.
        /// </summary>
        public DataTable Pr_Select_FactorLogs(int FactorType, string FactorId, bool OpenFormsForFoodCourt)
        {
            // The bool picks the connection string: true uses
            // Create_FoodCourt_Groups_ConnectionString, false uses CreateConnectionString.
            SqlConnection conn = new SqlConnection(OpenFormsForFoodCourt ? Create_FoodCourt_Groups_ConnectionString() : CreateConnectionString());
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "Pr_Select_FactorLogs";
                cmd.Parameters.AddWithValue("@FactorType", FactorType).SqlDbType = SqlDbType.Int;
                cmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;

                // The connection is never opened here; SqlDataAdapter.Fill opens a closed
                // connection itself for the read and returns it to its closed state.
                DataTable dtResult = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(dtResult);
                return dtResult;
            }
            catch (Exception ex)
            {
                // On any error the message is logged under the procedure name and null is
                // returned, so callers must check for null before reading rows.
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_FactorLogs", "", "0", "");
                return null;
            }
            finally
            {
                // Runs on both the success and error paths; calling Close on a connection that is
                // already closed does no harm.
                conn.Close();
            }
        }
        #endregion

        #region FactorStatus
        /// <summary>
        /// Reads the factor status rows with no parameters.
        /// </summary>
        public DataTable Pr_Select_FactorStatus()
        {
            Command_SP("Pr_Select_FactorStatus");
            return FillMethod();
        }
        #endregion

        #region CC_Lottery
        /// <summary>
        /// LotteryType is sent as Int and chooses which rows the procedure returns.
        /// </summary>
        public DataTable Pr_Select_CC_Lottery(int LotteryType)
        {
            Command_SP("Pr_Select_CC_Lottery");
            SqlCmd.Parameters.AddWithValue("@LotteryType", LotteryType).SqlDbType = SqlDbType.Int;
            return FillMethod();
        }
        #endregion
    }
}
