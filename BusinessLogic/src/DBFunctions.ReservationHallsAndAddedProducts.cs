/*
 * Wraps stored procedures and a few raw SQL statements for hall reservations and their reminders,
 * factor printer settings, customers, users, shortcut keys, added and used products, factor
 * reprints and numbering, move-info settings and a person balance calculation. Most methods follow
 * one path. Command_SP is called with a procedure name, parameters are added to the shared SqlCmd,
 * and the command runs through Execute for a success flag or FillMethod for a DataTable. The
 * shared Parameters object supplies the session UserId to many calls and the RunScript_Type switch
 * to the customer calls. A few methods build their own SqlConnection, catch errors themselves and
 * return null or 0. Procedures that report a new key do so through an output parameter, which is
 * read only after Execute returns true.
 */
namespace BusinessLogic
{
    using DataAccess;
    using DataAccess.DataProviders;
    using System;
    using System.Data;
    using System.Data.SqlClient;

    public partial class DBFunctions : DataBase
    {

        #region ----------------- ReservationHall -----------------------

        /// <summary>
        /// Sends every field of the reservation item, plus the session's Parameters.UserId, to the
        /// insert-or-update procedure and returns the flag from Execute. Each parameter is given an
        /// explicit SqlDbType, so the value goes out as that SQL type rather than the type
        /// AddWithValue would infer from the .NET value.
        /// </summary>
        public bool Pr_InsUp_ReservationHall(DP_ReservationHall_Items DP_ReservationHall)
        {
            Command_SP("Pr_InsUp_ReservationHall");
            SqlCmd.Parameters.AddWithValue("@Id", DP_ReservationHall.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Type", DP_ReservationHall.Type).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Date", DP_ReservationHall.Date).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@HallId", DP_ReservationHall.HallId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@CustomerId", DP_ReservationHall.CustomerId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorId", DP_ReservationHall.FactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Counts", DP_ReservationHall.Counts).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Times", DP_ReservationHall.Times).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Comment", DP_ReservationHall.Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SysAlert", DP_ReservationHall.SysAlert).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@SysAlertDate", DP_ReservationHall.SysAlertDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@SMSAlert", DP_ReservationHall.SMSAlert).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@SMSAlertDate", DP_ReservationHall.SMSAlertDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        /// <summary>
        /// Deletes one reservation by key. Id arrives as text but is typed BigInt, so it must hold
        /// a whole number such as "125" by the time the command runs. The session user is sent
        /// alongside it.
        /// </summary>
        public bool Pr_Delete_ReservationHall(string Id)
        {
            Command_SP("Pr_Delete_ReservationHall");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        /// <summary>
        /// Returns the reservations matching an Id, a date range and a customer name, as the
        /// DataTable produced by FillMethod.
        /// </summary>
        public DataTable Pr_Select_ReservationHalls(string Id, DateTime FromDate, DateTime ToDate, string CustomerName)
        {
            Command_SP("Pr_Select_ReservationHalls");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@CustomerName", CustomerName).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }

        /// <summary>
        /// Passes the list screen's text filters to the procedure as NVarChar values. SearchDate
        /// travels as a Bit next to FromDate and ToDate, so both dates are always sent, even when
        /// the flag is false.
        /// </summary>
        public DataTable Pr_Select_ReservationHalls_ForList(string TypeText, string HallName, string CustomerName, string CustomerPhones, string Comment, DateTime FromDate, DateTime ToDate, bool SearchDate)
        {
            Command_SP("Pr_Select_ReservationHalls_ForList");
            SqlCmd.Parameters.AddWithValue("@TypeText", TypeText).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@HallName", HallName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CustomerName", CustomerName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CustomerPhones", CustomerPhones).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@SearchDate", SearchDate).SqlDbType = SqlDbType.Bit;
            return FillMethod();
        }

        public bool Pr_ReservationHall_NextReminderTime(string Id)
        {
            Command_SP("Pr_ReservationHall_NextReminderTime");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        /// <summary>
        /// Uses its own SqlConnection and SqlCommand rather than the shared SqlCmd, and takes no
        /// parameters. Any exception is written to the log under the procedure name and turns into
        /// a null result, so callers must test for null before reading rows.
        /// </summary>
        public DataTable Pr_Select_ReservationHall_ForReminder()
        {
            SqlConnection Connection = new SqlConnection(CreateConnectionString());
            SqlCommand Command = new SqlCommand();
            try
            {
                Command.Connection = Connection;
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "Pr_Select_ReservationHall_ForReminder";
                DataTable DT = new DataTable();
                SqlDataAdapter DA = new SqlDataAdapter();
                DA.SelectCommand = Command;
                // SqlDataAdapter.Fill opens a closed connection itself and closes it again when
                // done, which is why there is no explicit Open here.
                DA.Fill(DT);
                return DT;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_ReservationHall_ForReminder", "", "0", "");
                return null;
            }
            finally
            {
                // Runs on both success and failure. Closing an already closed connection does
                // nothing.
                Connection.Close();
            }
        }
        /// <summary>
        /// Records an action on a table-reservation reminder. Action is an int whose meaning is set
        /// by the procedure, and the session user is attached. The parameter list is identical to
        /// the hall version below; only the procedure name differs.
        /// </summary>
        public bool Pr_ReservationTables_ReminderActions(string Id, int Action, string Comment)
        {
            Command_SP("Pr_ReservationTables_ReminderActions");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Action", Action).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        /// <summary>
        /// Hall counterpart of the table reminder action above. It sends the same four parameters,
        /// so a parameter added to one procedure has to be added to the other call as well.
        /// </summary>
        public bool Pr_ReservationHalls_ReminderActions(string Id, int Action, string Comment)
        {
            Command_SP("Pr_ReservationHalls_ReminderActions");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Action", Action).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        #endregion

        #region -------------------- FactorPrinter --------------------

        /// <summary>
        /// Saves one printer assignment. UserId is taken as an argument instead of from
        /// Parameters.UserId, so the caller supplies it rather than the session user. FactorType1,
        /// FactorType2 and PrintCount are text typed Int, so they need numeric text such as "1" or
        /// "2".
        /// </summary>
        public bool Pr_InsUp_FactorPrinters(string Id, string SystemId, string UserId, string FactorType1, string FactorType2, string PrinterName, string PrintCount)
        {
            Command_SP("Pr_InsUp_FactorPrinters");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SystemId", SystemId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorType1", FactorType1).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@FactorType2", FactorType2).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PrinterName", PrinterName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PrintCount", PrintCount).SqlDbType = SqlDbType.Int;
            return Execute();
        }

        /// <summary>
        /// Filters the printer list. PrintCount is typed NVarChar here, while the insert types it
        /// Int, so this procedure receives it as text.
        /// </summary>
        public DataTable Pr_Select_FactorPrinters(string FactorType2, string UserId, string FactorType1Text, string SystemName, string PrinterName, string PrintCount)
        {
            Command_SP("Pr_Select_FactorPrinters");
            SqlCmd.Parameters.AddWithValue("@FactorType2", FactorType2).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorType1Text", FactorType1Text).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SystemName", SystemName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PrinterName", PrinterName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PrintCount", PrintCount).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }

        /// <summary>
        /// Returns the printer rows for one SystemId through FillMethod.
        /// </summary>
        public DataTable Pr_Select_FactorPrinters_ForPrint(string SystemId)
        {
            Command_SP("Pr_Select_FactorPrinters_ForPrint");
            SqlCmd.Parameters.AddWithValue("@SystemId", SystemId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }

        /// <summary>
        /// Builds a raw DELETE instead of calling a procedure. For the text "0" the WHERE clause is
        /// left out, so the statement clears the whole table. Any other value must parse as a long.
        /// Only the parsed number is appended, so text such as "12a" returns false without touching
        /// the database. A null Id is not "0", fails TryParse and also returns false.
        /// </summary>
        public bool Delete_FactorPrinters(string Id)
        {
            string SQL = "Delete FROM dbo.FactorPrinters";
            if (Id != "0")
            {
                long IdValue;
                if (!long.TryParse(Id, out IdValue))
                    return false;
                // For example, an Id of "57" produces "Delete FROM dbo.FactorPrinters Where
                // Id=57".
                SQL += " Where Id=" + IdValue;
            }
            return Run_NoOut_Query(SQL, false);
        }

        #endregion

        #region --------------------- Customer ------------------------

        /// <summary>
        /// Looks up the references to one customer through FillMethod. It keeps the result in Dt so
        /// RunScript_Type can be reset before returning.
        /// </summary>
        public DataTable Pr_Select_CustomerId_Refrences(string CustomerId)
        {
            // In food-court form mode, RunScript_Type is set to 9 before Command_SP, so it is in
            // effect for the whole call. Parameters is shared, so the value stays in force until
            // it is put back.
            if (Parameters.OpenFormsForFoodCourt)
                Parameters.RunScript_Type = 9;
            Command_SP("Pr_Select_CustomerId_Refrences");
            SqlCmd.Parameters.AddWithValue("@CustomerId", CustomerId).SqlDbType = SqlDbType.BigInt;
            DataTable Dt = FillMethod();
            // Resets to 0 whether or not the value was changed, so later calls through the shared
            // Parameters do not run with 9.
            Parameters.RunScript_Type = 0;
            return Dt;
        }

        /// <summary>
        /// Deletes a customer with the same RunScript_Type set and reset as the reference lookup.
        /// The Execute result is held in Res so the reset happens before the method returns.
        /// </summary>
        public bool Pr_Delete_Customer(string CustomerId)
        {
            if (Parameters.OpenFormsForFoodCourt) Parameters.RunScript_Type = 9;
            Command_SP("Pr_Delete_Customer");
            SqlCmd.Parameters.AddWithValue("@CustomerId", CustomerId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            bool Res = Execute();
            Parameters.RunScript_Type = 0;
            return Res;
        }
        #endregion

        #region ----------------------- User Log -----------------------
        /// <summary>
        /// Passes DayCount to the user-log delete procedure. It is text typed Int, so it must be a
        /// whole number such as "30".
        /// </summary>
        public bool Pr_Delete_UserLogs(string DayCount)
        {
            Command_SP("Pr_Delete_UserLogs");
            SqlCmd.Parameters.AddWithValue("@DayCount", DayCount).SqlDbType = SqlDbType.Int;
            return Execute();
        }
        #endregion

        #region ---------------------------- User -----------------------
        public string Pr_Delete_User(string Id, string UserId)
        {
            Command_SP("Pr_Delete_User");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            // Seeding the output with 0 makes AddWithValue infer an int type for it. The value is
            // read only after Execute succeeds.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }
        #endregion

        #region ------------------ Shortcut Key -------------------
        /// <summary>
        /// Inserts one shortcut binding: the page, three modifier flags, the key text and the
        /// operation. The user is taken from the item, not from the session.
        /// </summary>
        public bool Pr_Ins_ShortcutKey(DP_ShortcutKey_Items DP_Data)
        {
            Command_SP("Pr_Ins_ShortcutKey");
            SqlCmd.Parameters.AddWithValue("@PageIndex", DP_Data.PageIndex).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PageText", DP_Data.PageText).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ControlKey", DP_Data.ControlKey).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@ShiftKey", DP_Data.ShiftKey).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@AltKey", DP_Data.AltKey).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@FKey", DP_Data.FKey).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@OperateIndex", DP_Data.OperateIndex).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@OperateText", DP_Data.OperateText).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", DP_Data.UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        /// <summary>
        /// Appends Where after a single space with no checks, so it must be a complete clause
        /// including its keyword. For example, "WHERE UserId=3" yields "SELECT * FROM
        /// dbo.vw_Select_All_ShortcutKeys WHERE UserId=3". A null or empty value returns the whole
        /// view.
        /// </summary>
        public DataTable vw_Select_All_ShortcutKeys(string Where)
        {
            string SQL = "SELECT * FROM dbo.vw_Select_All_ShortcutKeys";
            if (!string.IsNullOrEmpty(Where))
                SQL += " " + Where;
            // Like the reminder query, this runs on its own connection, logs any exception under
            // the view name and returns null.
            SqlConnection Connection = new SqlConnection(CreateConnectionString());
            SqlCommand Command = new SqlCommand();
            try
            {
                Command.Connection = Connection;
                Command.CommandType = CommandType.Text;
                Command.CommandText = SQL;
                DataTable DT = new DataTable();
                SqlDataAdapter DA = new SqlDataAdapter();
                DA.SelectCommand = Command;
                DA.Fill(DT);
                return DT;
            }
            catch (Exception ex)
            {
                LorveVik.Application_Log.Write_To_LogFile(ex.Message, "vw_Select_All_ShortcutKeys", "", "0", "");
                return null;
            }
            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// Same shape as Delete_FactorPrinters, except that a null or empty Id is treated like "0"
        /// and clears every row, where the printer delete would return false for null. Non-numeric
        /// text returns false and no query runs.
        /// </summary>
        public bool Delete_ShortcutKey(string Id)
        {
            string SQL = "DELETE FROM dbo.ShortcutKeys";
            if (!string.IsNullOrEmpty(Id) && Id != "0")
            {
                long IdValue;
                if (!long.TryParse(Id, out IdValue))
                    return false;
                SQL += " WHERE Id=" + IdValue;
            }
            return Run_NoOut_Query(SQL, false);
        }
        #endregion

        #region ------------------- AddedProduct ---------------------
        /// <summary>
        /// Computes the next AddedProducts key as one more than the current maximum. With a highest
        /// Id of 41 the query returns 42 and the method returns "42". On an empty table, ISNULL
        /// turns the missing maximum into 0, giving "1". A null or empty result, or any exception,
        /// also yields "1".
        /// </summary>
        public string Get_MaxPlus_AddedProductsId()
        {
            try
            {
                string SQL = "SELECT (ISNULL(MAX(Id), 0)+1) NextId FROM dbo.AddedProducts";
                DataTable DT = Run_Query(SQL, false);
                if (DT == null || DT.Rows.Count == 0)
                    return "1";
                // Converting through Convert.ToInt64 and back to a string turns the column value
                // into plain digits.
                return Convert.ToInt64(DT.Rows[0]["NextId"].ToString()).ToString();
            }
            catch
            {
                return "1";
            }
        }
        /// <summary>
        /// Returns the item rows of one added-product header, selected by AddedProductId.
        /// </summary>
        public System.Data.DataTable Pr_Select_AddedProductItems(string AddedProductId)
        {
            Command_SP("Pr_Select_AddedProductItems");
            SqlCmd.Parameters.AddWithValue("@AddedProductId", AddedProductId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        public string Pr_InsUp_AddedProduct(string Id, DateTime Date, string Comment)
        {
            Command_SP("Pr_InsUp_AddedProduct");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Date", Date).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@RetId", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return SqlCmd.Parameters["@RetId"].Value.ToString();
            else
                return "0";
        }
        /// <summary>
        /// Count is typed Float, so fractional text such as "2.5" is accepted, but it must convert
        /// to a number when the command runs. No user is sent for items.
        /// </summary>
        public bool Pr_InsUp_AddedProductItems(string Id, string AddedProductId, string ProductId, string Count, string Comment)
        {
            Command_SP("Pr_InsUp_AddedProductItems");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@AddedProductId", AddedProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Count", Count).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            return Execute();
        }
        #endregion

        #region --------------- ReFactor ----------------

        /// <summary>
        /// Records a reprint of one factor together with the session user.
        /// </summary>
        public bool Pr_Ins_RePrintFactor(string FactorId)
        {
            Command_SP("Pr_Ins_RePrintFactor");
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        /// <summary>
        /// Changes a factor's number and passes the previous number as well. FactorId, Number and
        /// OldNumber are all text typed BigInt, so each must be a whole number.
        /// </summary>
        public bool Pr_Change_FactorNumber(string FactorId, string Number, string OldNumber)
        {
            Command_SP("Pr_Change_FactorNumber");
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Number", Number).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@OldNumber", OldNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        #endregion

        #region ------------------ MoveInfo -------------------
        /// <summary>
        /// Takes the main database's server, database, user name and password from
        /// Parameters.DP_MainDataBase rather than from arguments. That object must therefore be
        /// filled before this method is called.
        /// </summary>
        public bool Pr_InsUp_MoveInfoSetting()
        {
            Command_SP("Pr_InsUp_MoveInfoSetting");
            SqlCmd.Parameters.AddWithValue("@ServerName", Parameters.DP_MainDataBase.Servername).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@DatabaseName", Parameters.DP_MainDataBase.DBName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Username", Parameters.DP_MainDataBase.UserName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Password", Parameters.DP_MainDataBase.Password).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        /// <summary>
        /// Follows the same appended-clause rule as the shortcut view: Where must carry its own
        /// keyword. It runs through Run_Query instead of a private connection.
        /// </summary>
        public DataTable Select_MoveInfoSetting(string Where)
        {
            string SQL = "SELECT * FROM dbo.MoveInfoSettings";
            if (!string.IsNullOrEmpty(Where))
                SQL += " " + Where;
            return Run_Query(SQL, false);
        }
        /// <summary>
        /// Passes a date range to the check procedure and returns its rows through FillMethod.
        /// </summary>
        public DataTable Pr_Check_MoveInfo_Dates(DateTime FromDate, DateTime ToDate)
        {
            Command_SP("Pr_Check_MoveInfo_Dates");
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            return FillMethod();
        }
        public string Pr_InsUp_MoveInfo(string Id, DateTime FromDate, DateTime ToDate, int Status, string Comment)
        {
            Command_SP("Pr_InsUp_MoveInfo");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@Status", Status).SqlDbType = SqlDbType.TinyInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@RetId", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return SqlCmd.Parameters["@RetId"].Value.ToString();
            else
                return "0";
        }
        #endregion

        #region ---------------- Delete AddedProducts ------------------
        /// <summary>
        /// Deletes an added-product header by key. No user is sent.
        /// </summary>
        public bool Pr_Delete_AddedProduct(string Id)
        {
            Command_SP("Pr_Delete_AddedProduct");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        #endregion

        #region ------------------- UsedProducts ---------------------
        /// <summary>
        /// Lists used products between two dates, filtered by user name and comment text. RefType
        /// is an int passed straight to the procedure.
        /// </summary>
        public DataTable Pr_Select_UsedProducts(DateTime FromDate, DateTime ToDate, string Username, string Comment, int RefType)
        {
            Command_SP("Pr_Select_UsedProducts");
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@Username", Username).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.Int;
            return FillMethod();
        }
        /// <summary>
        /// Returns the details of one used-product record by key through FillMethod.
        /// </summary>
        public DataTable Pr_Select_UsedProductInfo_ById(string Id)
        {
            Command_SP("Pr_Select_UsedProductInfo_ById");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }
        /// <summary>
        /// Deletes one used-product record by key. Unlike the reservation delete, it sends no user.
        /// </summary>
        public bool Pr_Delete_UsedProduct(string Id)
        {
            Command_SP("Pr_Delete_UsedProduct");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        #endregion

        #region -------------------- Calculate Person -----------------------
        /// <summary>
        /// Runs the balance calculation on its own connection rather than the shared SqlCmd.
        /// PersonId defaults to "0" when no argument is given.
        /// </summary>
        public int Pr_Check_And_Calculate_PersonRemainAccount_New(string PersonId = "0")
        {
            SqlConnection Connection = new SqlConnection(CreateConnectionString());
            SqlCommand Command = new SqlCommand();
            try
            {
                Command.Connection = Connection;
                Command.CommandType = CommandType.StoredProcedure;
                Command.CommandText = "Pr_Check_And_Calculate_PersonRemainAccount_New";
                Command.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
                Command.Parameters.AddWithValue("@Res", 0).Direction = ParameterDirection.Output;
                // A CommandTimeout of 0 makes ADO.NET wait for the procedure without any time
                // limit.
                Command.CommandTimeout = 0;
                // ExecuteScalar, unlike the adapter Fill used above, needs the connection to be
                // open first.
                if (Connection.State == ConnectionState.Closed)
                {
                    Connection.Open();
                }
                // ExecuteScalar returns the first column of the first row the procedure selects.
                // When there are no rows it returns null, which Convert.ToInt32 turns into 0.
                return Convert.ToInt32(Command.ExecuteScalar());
            }
            catch (Exception)
            {
                // Every failure also returns 0, and nothing is logged, so a 0 result can stand for
                // either a real zero or an error.
                return 0;
            }
            finally
            {
                Connection.Close();
            }
        }
        #endregion
    }
}
