/*
 * Wraps SQL Server stored procedures for delivery records, version files, auto-send and auto-run
 * settings, Mahak invoices, fields of activity, customer addresses, picture groups, stock remains
 * and automatic person levels. Methods follow one of two styles. In the first, they call the
 * inherited Command_SP, add parameters to the shared inherited SqlCmd, then run Execute or
 * FillMethod; output values are read only after Execute returns true. In the second, they build
 * their own connection and command, log any exception through Application_Log and close the
 * connection in finally. Failures come back as "0", false or null instead of being thrown.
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
        #region ثبت عکس*رسید*لینک  حمل و تحویل
        public string Pr_InsUp_FactorItemDeliverys(Int32 FactorItemDelivery_Id, Int32 Factor_Id, string UserID, Int32 Factor_Type,
            string Number, DateTime date, string Name, string Phone, string Comment, string ItemIdCounts)
        {
            // Must come before any AddWithValue, because every parameter below is added to the
            // SqlCmd this call prepares.
            Command_SP("Pr_InsUp_FactorItemDeliverys");
            // Factor_Id is an Int32 sent as BigInt; widening is lossless. UserID and Number on the
            // next lines are strings typed BigInt, so they are converted when the command runs,
            // and non-numeric text makes that run fail.
            SqlCmd.Parameters.AddWithValue("@FactorId", Factor_Id).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserID).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorType", Factor_Type).SqlDbType = System.Data.SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Number", Number).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Date", date).SqlDbType = System.Data.SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@Name", Name).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Phone", Phone).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = System.Data.SqlDbType.NVarChar;
            // ItemIdCounts goes through as one NVarChar value; how it is split into items is left
            // entirely to the procedure.
            SqlCmd.Parameters.AddWithValue("@ItemIdCounts", ItemIdCounts).SqlDbType = System.Data.SqlDbType.NVarChar;
            // The existing record id is passed as @Id; what the procedure does for a given value
            // is decided inside the procedure.
            SqlCmd.Parameters.AddWithValue("@Id", FactorItemDelivery_Id).SqlDbType = System.Data.SqlDbType.BigInt;
            // The boxed 0 makes AddWithValue infer an Int parameter; the value itself is only a
            // placeholder, since the procedure overwrites the output value.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            // Starts as "0" so that a failed Execute leaves the same result a caller would treat
            // as "nothing saved".
            string Res = "0";
            // @ResId is only meaningful after a successful run, so it is read inside this branch.
            if (Execute())
                Res = SqlCmd.Parameters["@ResId"].Value.ToString();
            return Res;
        }

        /// <summary>
        /// Runs Pr_CheckNumber_FactorItemDeliverys with no parameters and returns the first column
        /// of its first row as an int. It uses its own connection instead of the shared command, so
        /// it leaves SqlCmd untouched. A result set with no rows gives null, which Convert.ToInt32
        /// turns into 0. A DBNull or non-numeric value throws, is logged, and also gives 0.
        /// </summary>
        public int Pr_CheckNumber_FactorItemDeliverys()
        {
            SqlConnection sqlCon = new SqlConnection(CreateConnectionString());
            // This local SqlCmd hides the inherited member of the same name for the whole method.
            SqlCommand SqlCmd =  new SqlCommand();
            try
            {
                SqlCmd.Connection = sqlCon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_CheckNumber_FactorItemDeliverys";
                // The connection was created two lines above, so it is opened here before
                // ExecuteScalar, which needs an open connection.
                if (sqlCon.State == ConnectionState.Closed)
                {
                    sqlCon.Open();
                }

                // The finally block still runs after this return value is computed, so the
                // connection is closed before the caller sees the number.
                return Convert.ToInt32(SqlCmd.ExecuteScalar());

            }
            catch (Exception ex)
            {
                // Only the message is logged, with "0" in the same position the other methods use.
                // Callers get 0 and have no exception to inspect.
                Application_Log.Write_To_LogFile(ex.Message, "Pr_CheckNumber_FactorItemDeliverys", "", "0", "");
                return 0;
            }
            finally
            {
                // Close on a connection that never opened does not throw, so this is also correct
                // when the constructor or Open failed.
                sqlCon.Close();
            }
        }
        #endregion

        /// <summary>
        /// Stores a file's bytes against a DBVer text through Pr_Update_VersionFiles_AfterDownload
        /// on a dedicated connection. It returns true only when ExecuteNonQuery completes without
        /// an exception. Any error is logged with the DBVer value and returns false.
        /// </summary>
        public bool Pr_Update_VersionFiles_AfterDownload(string DBVer, byte[] file)
        {
            bool res = false;
            SqlConnection sqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = sqlCon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Update_VersionFiles_AfterDownload";
                SqlCmd.Parameters.AddWithValue("@DBVer", DBVer).SqlDbType = SqlDbType.NVarChar;
                // The byte array is bound as SqlDbType.Binary with no explicit Size, so the size
                // comes from the array length.
                SqlCmd.Parameters.AddWithValue("@Files", file).SqlDbType = SqlDbType.Binary;
                sqlCon.Open();
                SqlCmd.ExecuteNonQuery();
                // Set only after ExecuteNonQuery returns, so a thrown exception leaves res false
                // through the catch block.
                res = true;
            }
            catch (Exception ex)
            {
                res = false;
                // DBVer is written into the log context, e.g. "DBVer=12", so the failing version
                // can be traced.
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Update_VersionFiles_AfterDownload", "DBVer=" + DBVer, "0", "");
            }
            finally { sqlCon.Close(); }
            return res;
        }

        /// <summary>
        /// Returns the rows Pr_Select_VersionFiles_ForUpdateClient gives for one DBVer. The result
        /// is an empty table when nothing matches, and null on any error, so callers must check for
        /// null before reading rows.
        /// </summary>
        public DataTable Pr_Select_VersionFiles_ForUpdateClient(string DBVer)
        {
            SqlConnection sqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = sqlCon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Select_VersionFiles_ForUpdateClient";
                SqlCmd.Parameters.AddWithValue("@DBVer", DBVer).SqlDbType = SqlDbType.NVarChar;

                // The connection is never opened explicitly. DataAdapter.Fill opens a closed
                // connection itself and closes it again when it finishes.
                DataTable dt = new DataTable();
                SqlDataAdapter dataAdapter = new SqlDataAdapter();
                dataAdapter.SelectCommand = SqlCmd;
                // Fill loads only the first result set into the DataTable; any further result sets
                // from the procedure are not kept.
                dataAdapter.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_VersionFiles_ForUpdateClient", "DBVer=" + DBVer, "0", "");
                // Returning null rather than an empty table is what lets callers tell a failure
                // from "no files for this version".
                return null;
            }
            finally { sqlCon.Close(); }
        }

        #region MahakSetting

        /// <summary>
        /// Reads the send-to-server settings through the shared command; FillMethod decides the
        /// result on failure.
        /// </summary>
        public DataTable Pr_Select_SendFactorToServerSetting()
        {
            Command_SP("Pr_Select_SendFactorToServerSetting");
            return FillMethod();
        }

        /// <summary>
        /// Saves send-to-server settings. All ten values arrive as strings but are typed by the SQL
        /// parameter types, so numeric text is required everywhere except FactorSendType. Returns
        /// Execute's success flag and no new id.
        /// </summary>
        public bool Pr_Ins_SendFactorToServerSettings(string StatusSend, string SaveUserId, string FactorTheme, string FactorSendModel, string FactorSendType,
            string SystemId, string TimerInterval, string UserId, string BankId, string ResendFactor)
        {
            Command_SP("Pr_Ins_SendFactorToServerSettings");
            // Parameters here are added in a different order from the method signature. That is
            // harmless, since stored procedure parameters bind by name.
            SqlCmd.Parameters.AddWithValue("@StatusSend", StatusSend).SqlDbType = System.Data.SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@SaveUserId", SaveUserId).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorTheme", FactorTheme).SqlDbType = System.Data.SqlDbType.Int;
            // FactorSendType is the only setting sent as NVarChar; the rest are converted to Int
            // or BigInt when the command runs.
            SqlCmd.Parameters.AddWithValue("@FactorSendType", FactorSendType).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SystemId", SystemId).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@TimerInterval", TimerInterval).SqlDbType = System.Data.SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@FactorSendModel", FactorSendModel).SqlDbType = System.Data.SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@BankId", BankId).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResendFactor", ResendFactor).SqlDbType = System.Data.SqlDbType.Int;

            return Execute();
        }

        /// <summary>
        /// Runs Pr_Ins_Grant_For_BirthDate_and_Marriage with no input and returns only whether
        /// Execute succeeded.
        /// </summary>
        public bool Pr_Ins_Grant_For_BirthDate_and_Marriage()
        {
            Command_SP("Pr_Ins_Grant_For_BirthDate_and_Marriage");
            return Execute();
        }

        /// <summary>
        /// Runs Pr_Up_SendFactorToServerSettings with no parameters on its own connection and
        /// returns true only when ExecuteNonQuery completes without an exception.
        /// </summary>
        public bool Pr_Up_SendFactorToServerSettings()
        {
            bool res = false;
            SqlConnection sqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand SqlCmd =  new SqlCommand();
            try
            {
                SqlCmd.Connection = sqlCon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Up_SendFactorToServerSettings";
                sqlCon.Open();
                SqlCmd.ExecuteNonQuery();
                res = true;

            }
            catch (Exception ex)
            {
                res = false;
                // Unlike most methods here, this one logs the stack trace as the context text,
                // since there are no parameters worth recording.
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Up_SendFactorToServerSettings", ex.StackTrace, "0", "");
            }
            finally { sqlCon.Close(); }

            return res;
        }
        
        #endregion

        #region BradetoAutoRunSettings

        /// <summary>
        /// Inserts an auto-run setting for a SaveUserId and SystemId on a dedicated connection. The
        /// three strings must be numeric text because they are typed BigInt, BigInt and Int.
        /// Returns false and logs on any error, including a conversion failure.
        /// </summary>
        public bool Pr_Ins_BradetoAutoRunSetting(string SaveUserId, string SystemId, string AutoShow)
        {
            bool res = false;
            SqlConnection sqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = sqlCon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Ins_BradetoAutoRunSetting";
                SqlCmd.Parameters.AddWithValue("@SaveUserId", SaveUserId).SqlDbType = SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@SystemId", SystemId).SqlDbType = SqlDbType.BigInt;
                // AutoShow is typed Int, so text such as "1" is accepted and non-numeric text
                // fails at ExecuteNonQuery.
                SqlCmd.Parameters.AddWithValue("@AutoShow", AutoShow).SqlDbType = SqlDbType.Int;

                sqlCon.Open();
                SqlCmd.ExecuteNonQuery();
                res = true;

            }
            catch (Exception ex)
            {
                res = false;

                Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_BradetoAutoRunSetting", "", "0", "");
            }
            finally { sqlCon.Close(); }

            return res;
        }

        /// <summary>
        /// Returns the auto-run settings for one SystemId. The table is empty when none exist, and
        /// the result is null on error; the connection is opened and closed by Fill.
        /// </summary>
        public DataTable Pr_Select_BradetoAutoRunSettings(string SystemId)
        {
            SqlConnection sqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = sqlCon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Select_BradetoAutoRunSettings";
                SqlCmd.Parameters.AddWithValue("@SystemId", SystemId).SqlDbType = SqlDbType.BigInt;

                DataTable dt = new DataTable();
                SqlDataAdapter dataAdapter = new SqlDataAdapter();
                dataAdapter.SelectCommand = SqlCmd;
                dataAdapter.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_BradetoAutoRunSettings", "", "0", "");
                // The log context is left empty here, so the SystemId of a failed lookup is not
                // recorded.
                return null;
            }
            finally { sqlCon.Close(); }
        }

        /// <summary>
        /// Deletes one auto-run setting by Id and reports only whether ExecuteNonQuery finished
        /// without an exception. A missing Id still returns true unless the procedure raises an
        /// error.
        /// </summary>
        public bool Pr_Delete_BradetoAutoRunSetting(string Id)
        {
            bool res = false;
            SqlConnection sqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = sqlCon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Delete_BradetoAutoRunSetting";
                // Id travels as text and is converted to BigInt when the command runs.
                SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;

                sqlCon.Open();
                SqlCmd.ExecuteNonQuery();
                res = true;

            }
            catch (Exception ex)
            {
                res = false;

                Application_Log.Write_To_LogFile(ex.Message, "Pr_Delete_BradetoAutoRunSetting", "", "0", "");
            }
            finally { sqlCon.Close(); }

            return res;
        }

        /// <summary>
        /// Same shape as Pr_Select_BradetoAutoRunSettings but with no SystemId filter: empty table
        /// when no rows, null after a logged error.
        /// </summary>
        public DataTable Pr_Select_BradetoAutoRun()
        {
            SqlConnection sqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = sqlCon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Select_BradetoAutoRun";

                DataTable dt = new DataTable();
                SqlDataAdapter dataAdapter = new SqlDataAdapter();
                dataAdapter.SelectCommand = SqlCmd;
                dataAdapter.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_BradetoAutoRun", "", "0", "");
                return null;
            }
            finally { sqlCon.Close(); }
        }
        #endregion

        #region Mahak
        /// <summary>
        /// Loads every result set of Pr_Select_FactorForSendToServer into a DataSet, one DataTable
        /// per result set, so header and detail rows can come back together. Returns null on any
        /// error.
        /// </summary>
        public DataSet Pr_Select_FactorForSendToServer()
        {
            SqlConnection sqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = sqlCon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Select_FactorForSendToServer";

                // A DataSet is used instead of a DataTable because Fill adds a table for each
                // result set the procedure returns.
                DataSet ds = new DataSet();
                SqlDataAdapter dataAdapter = new SqlDataAdapter();
                dataAdapter.SelectCommand = SqlCmd;
                // Fill opens and closes the connection itself; the finally Close is still run on
                // every path.
                dataAdapter.Fill(ds);
                return ds;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_FactorForSendToServer", "", "0", "");
                return null;
            }
            finally
            {
                sqlCon.Close();
            }
        }

        public string Pr_Ins_Mahak_Factor(string Workstation_ip, Int32 Serial_no, Int32 Receipt_no, DateTime Receipt_time,
            string Gorfeh_name, Int32 Workstation_number, string User_name, Int32 Invoice_type, Int32 Discount_supercharge,
            Int32 Total_amounts, Int32 Total_weights, Int32 Total_items, Int32 Total_tax, Int32 Tax, Int32 Total_item_from_plu,

            string HeaderRowID, Int32 Item_no, Int32 Product_id, string Name, Int32 Price, Int32 Discount, Int32 Total_discount,
            Int32 Plu_tax, Int32 Total_detail_tax, Int32 Weight_quantity, string Unit, Int32 Total_price)
        {
            // Stays "0" unless ExecuteNonQuery completes and @ResId is read, so every failure path
            // returns "0".
            string Res = "0";
            SqlConnection sqlCon = new SqlConnection(CreateConnectionString());
            SqlCommand SqlCmd = new SqlCommand();
            try
            {
                SqlCmd.Connection = sqlCon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Ins_Mahak_Factor";
                SqlCmd.Parameters.AddWithValue("@Workstation_ip", Workstation_ip).SqlDbType = System.Data.SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@Serial_no", Serial_no).SqlDbType = System.Data.SqlDbType.Int;
                SqlCmd.Parameters.AddWithValue("@Receipt_no", Receipt_no).SqlDbType = System.Data.SqlDbType.Int;
                SqlCmd.Parameters.AddWithValue("@Receipt_time", Receipt_time).SqlDbType = System.Data.SqlDbType.DateTime;
                SqlCmd.Parameters.AddWithValue("@Gorfeh_name", Gorfeh_name).SqlDbType = System.Data.SqlDbType.NVarChar;
                // Workstation_number, Invoice_type, Tax and Item_no are Int32 arguments sent as
                // TinyInt. Any value outside 0 to 255, e.g. 300, fails when the command runs, and
                // the method then returns "0".
                SqlCmd.Parameters.AddWithValue("@Workstation_number", Workstation_number).SqlDbType = System.Data.SqlDbType.TinyInt;
                SqlCmd.Parameters.AddWithValue("@User_name", User_name).SqlDbType = System.Data.SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@Invoice_type", Invoice_type).SqlDbType = System.Data.SqlDbType.TinyInt;
                SqlCmd.Parameters.AddWithValue("@Discount_supercharge", Discount_supercharge).SqlDbType = System.Data.SqlDbType.Int;
                SqlCmd.Parameters.AddWithValue("@Total_amounts", Total_amounts).SqlDbType = System.Data.SqlDbType.Int;
                SqlCmd.Parameters.AddWithValue("@Total_weights", Total_weights).SqlDbType = System.Data.SqlDbType.Int;
                SqlCmd.Parameters.AddWithValue("@Total_items", Total_items).SqlDbType = System.Data.SqlDbType.Int;
                SqlCmd.Parameters.AddWithValue("@Total_tax", Total_tax).SqlDbType = System.Data.SqlDbType.Int;
                SqlCmd.Parameters.AddWithValue("@Tax", Tax).SqlDbType = System.Data.SqlDbType.TinyInt;
                SqlCmd.Parameters.AddWithValue("@Total_item_from_plu", Total_item_from_plu).SqlDbType = System.Data.SqlDbType.Int;
                // The output parameter sits between header and detail parameters. Binding is by
                // name, so its position does not matter.
                SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

                // HeaderRowID is a string typed Int, so it must be numeric text within the Int
                // range.
                SqlCmd.Parameters.AddWithValue("@HeaderRowID", HeaderRowID).SqlDbType = System.Data.SqlDbType.Int;
                SqlCmd.Parameters.AddWithValue("@Item_no", Item_no).SqlDbType = System.Data.SqlDbType.TinyInt;
                SqlCmd.Parameters.AddWithValue("@Product_id", Product_id).SqlDbType = System.Data.SqlDbType.Int;
                SqlCmd.Parameters.AddWithValue("@Name", Name).SqlDbType = System.Data.SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@Price", Price).SqlDbType = System.Data.SqlDbType.Int;
                SqlCmd.Parameters.AddWithValue("@Discount", Discount).SqlDbType = System.Data.SqlDbType.Int;
                SqlCmd.Parameters.AddWithValue("@Total_discount", Total_discount).SqlDbType = System.Data.SqlDbType.Int;
                SqlCmd.Parameters.AddWithValue("@Plu_tax", Plu_tax).SqlDbType = System.Data.SqlDbType.Int;
                SqlCmd.Parameters.AddWithValue("@Total_detail_tax", Total_detail_tax).SqlDbType = System.Data.SqlDbType.Int;
                SqlCmd.Parameters.AddWithValue("@Weight_quantity", Weight_quantity).SqlDbType = System.Data.SqlDbType.Int;
                SqlCmd.Parameters.AddWithValue("@Unit", Unit).SqlDbType = System.Data.SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@Total_price", Total_price).SqlDbType = System.Data.SqlDbType.Int;

                sqlCon.Open();
                SqlCmd.ExecuteNonQuery();
                // Read only after ExecuteNonQuery returns; a NULL left by the procedure would come
                // back as DBNull rather than 0.
                Res = SqlCmd.Parameters["@ResId"].Value.ToString();

            }
            catch (Exception ex)
            {
                // The log context keeps the three numbers that identify the receipt. For
                // workstation 3, serial 15 and receipt 42 it is
                // "Workstation_number=3-Serial_no=15-Receipt_no=42".
                string P = "Workstation_number=" + Workstation_number.ToString() + "-Serial_no=" + Serial_no.ToString() + "-Receipt_no=" + Receipt_no.ToString();
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_Mahak_Factor", P, "0", "");
            }
            finally { sqlCon.Close(); }
            return Res;
        }
        #endregion

        public string Pr_InUp_PersonFieldOfActivity(string Id, string Title, string Comment, string UserId)
        {
            Command_SP("Pr_InUp_PersonFieldOfActivity");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = System.Data.SqlDbType.BigInt;
            // @ResId is read from SqlCmd only after Execute returns true, since its value is set
            // by the procedure run.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = System.Data.ParameterDirection.Output;

            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }

        /// <summary>
        /// Returns all fields of activity through the shared command via FillMethod.
        /// </summary>
        public DataTable Pr_Select_PersonFieldOfActivity()
        {
            Command_SP("Pr_Select_PersonFieldOfActivity");
            return FillMethod();
        }

        public string Pr_Delete_CustomerFieldOfActivity(string Id)
        {
            Command_SP("Pr_Delete_CustomerFieldOfActivity");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = System.Data.SqlDbType.BigInt;
            // Parameters.UserId is read at call time, so the id recorded is whatever it holds at
            // that moment.
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = System.Data.ParameterDirection.Output;
            string Res = "0";
            if (Execute())
                Res = SqlCmd.Parameters["@ResId"].Value.ToString();
            return Res;
        }

        #region TempCustomer

        public string Pr_Check_TempCustomerId(int CustomerId)
        {
            Command_SP("Pr_Check_TempCustomerId");
            // The int argument is sent as BigInt; widening never loses a value.
            SqlCmd.Parameters.AddWithValue("@CustomerId", CustomerId).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = System.Data.ParameterDirection.Output;

            string Res = "0";
            if (Execute())
                Res = SqlCmd.Parameters["@ResId"].Value.ToString();
            return Res;
        }

        public string Pr_UpDate_AdressCustomer(string CustomerNewId, string CustomerOldId, string UserId)
        {
            Command_SP("Pr_UpDate_AdressCustomer");
            // The parameter is named @CustomerNewID; binding is by name, so the spelling must
            // match the procedure's parameter.
            SqlCmd.Parameters.AddWithValue("@CustomerNewID", CustomerNewId).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@CustomerOldId", CustomerOldId).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = System.Data.ParameterDirection.Output;

            string Res = "0";
            if (Execute())
                Res = SqlCmd.Parameters["@ResId"].Value.ToString();
            return Res;
        }

        /// <summary>
        /// Runs Pr_Delete_AdressCustomer for a customer and user and returns only Execute's success
        /// flag; no output value is read.
        /// </summary>
        public bool Pr_Delete_AdressCustomer(string CustomerId, string UserId)
        {
            Command_SP("Pr_Delete_AdressCustomer");
            SqlCmd.Parameters.AddWithValue("@CustomerID", CustomerId).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = System.Data.SqlDbType.BigInt;

            return Execute();
        }

        #endregion TempCustomer

        public string Pr_InsUp_GroupPictures(string Id, string Title, string UserId)
        {
            Command_SP("Pr_InsUp_GroupPictures");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = System.Data.SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = System.Data.ParameterDirection.Output;

            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }

        /// <summary>
        /// Returns all picture groups through FillMethod.
        /// </summary>
        public DataTable Pr_Select_GroupPictures()
        {
            Command_SP("Pr_Select_GroupPictures");
            return FillMethod();
        }

        public string Pr_Delete_GroupPictures(string Id)
        {
            Command_SP("Pr_Delete_GroupPictures");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = System.Data.SqlDbType.BigInt;
            // The acting user is read from Parameters.UserId rather than passed in, as in
            // Pr_Delete_CustomerFieldOfActivity.
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = System.Data.SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = System.Data.ParameterDirection.Output;

            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }
        
        /// <summary>
        /// Returns the remaining stock rows that Pr_Select_RemainProducts_InStorage gives for a
        /// product, storage and date, on a dedicated connection opened and closed by Fill. The
        /// result is null after a logged error and an empty table when nothing matches.
        /// </summary>
        public DataTable Pr_Select_RemainProducts_InStorage(string ProductId, string StorageId, DateTime date)
        {
            SqlConnection sqlCon = new SqlConnection(CreateConnectionString());
             
            try
            {
                // The command is created inside try here, so it is out of scope in catch and
                // finally; only the connection is closed there.
                SqlCommand SqlCmd = new SqlCommand();
                SqlCmd.Connection = sqlCon;
                SqlCmd.CommandType = CommandType.StoredProcedure;
                SqlCmd.CommandText = "Pr_Select_RemainProducts_InStorage";
                // ProductId is sent as NVarChar text, not BigInt, so the procedure receives it
                // unconverted. StorageId, by contrast, must be numeric text.
                SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.NVarChar;
                SqlCmd.Parameters.AddWithValue("@StorageId", StorageId).SqlDbType = SqlDbType.BigInt;
                SqlCmd.Parameters.AddWithValue("@Date", date).SqlDbType = SqlDbType.DateTime;
                DataTable Dt = new DataTable();
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = SqlCmd;
                sda.Fill(Dt);
                return Dt;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_RemainProducts_InStorage", "", "0", "");
                return null;
            }
            finally { sqlCon.Close(); }
        }

        #region AutoPersonalLevel

        public string Pr_InsUp_AutoPersonLevel(string Id, string Title, DateTime FromDate, DateTime ToDate, string Comment,
            string MinFactorAmount, int SelectTarget)
        {

            Command_SP("Pr_InsUp_AutoPersonLevel");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            // The acting user comes from Parameters.UserId, which must hold a numeric id when this
            // runs.
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            // MinFactorAmount is text converted to BigInt when the command runs, so decimal text
            // such as "10.5" fails.
            SqlCmd.Parameters.AddWithValue("@MinFactorAmount", MinFactorAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SelectTarget", SelectTarget).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            // This procedure's output is named @Res, not @ResId as elsewhere, and the read below
            // must use the same name.
            SqlCmd.Parameters.AddWithValue("@Res", 0).Direction = System.Data.ParameterDirection.Output;

            if (Execute())
                return SqlCmd.Parameters["@Res"].Value.ToString();
            else
                return "0";
        }

        public string Pr_InsUp_AutoPersonalLevel_Formuls(AutoPersonItemLevels_Formuls Data)
        {

            Command_SP("Pr_InsUp_AutoPersonalLevel_Formuls");
            // Each member of Data is bound as it stands; only the two date members further down
            // get a DBNull substitute.
            SqlCmd.Parameters.AddWithValue("@Id", Data.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FormulType", Data.FormulType).SqlDbType = SqlDbType.BigInt;
            // FormulText, FromItem and ToItem go through as NVarChar, so their format is whatever
            // the procedure expects.
            SqlCmd.Parameters.AddWithValue("@FormulText", Data.FormulText).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@minFactorPrice", Data.minFactorPrice).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FromItem", Data.FromItem).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ToItem", Data.ToItem).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Score", Data.Score).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@RefId", Data.RefId).SqlDbType = SqlDbType.BigInt;

            // An unset date is sent as DBNull, so the procedure receives SQL NULL for it.
            SqlCmd.Parameters.AddWithValue("@FromDateItem", (object)Data.FromDateItem ?? DBNull.Value).SqlDbType = SqlDbType.DateTime;
            // The cast to object is needed so ?? can pick between the boxed date and DBNull.Value,
            // which have different types.
            SqlCmd.Parameters.AddWithValue("@ToDateItem", (object)Data.ToDateItem ?? DBNull.Value).SqlDbType = SqlDbType.DateTime;

            // Links the formula to its level header, usually the id returned by
            // Pr_InsUp_AutoPersonLevel.
            SqlCmd.Parameters.AddWithValue("@AutoPersonLevel_Id", Data.AutoPersonLevel_Id).SqlDbType = SqlDbType.BigInt;

            // Output is named @Res, matching the read after Execute below.
            SqlCmd.Parameters.AddWithValue("@Res", 0).Direction = System.Data.ParameterDirection.Output;

            if (Execute())
                return SqlCmd.Parameters["@Res"].Value.ToString();
            else
                return "0";
        }

        public string Pr_InsUp_AutoPersonLevel_Score(string Id, string LevelId, string FromScore, string ToScore, string AutoPersonLevel_Id)
        {

            Command_SP("Pr_InsUp_AutoPersonLevel_Score");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@LevelId", LevelId).SqlDbType = SqlDbType.BigInt;
            // FromScore and ToScore are text converted to BigInt when the command runs. Nothing
            // here checks that FromScore is not greater than ToScore.
            SqlCmd.Parameters.AddWithValue("@FromScore", FromScore).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ToScore", ToScore).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@AutoPersonLevel_Id", AutoPersonLevel_Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Res", 0).Direction = System.Data.ParameterDirection.Output;

            if (Execute())
                return SqlCmd.Parameters["@Res"].Value.ToString();
            else
                return "0";
        }

        /// <summary>
        /// Returns the formulas stored for one automatic person level via FillMethod, filtered by
        /// its id.
        /// </summary>
        public DataTable Pr_Select_AutoPersonLevel_Formuls(string AutoPersonLevel_Id)
        {
            Command_SP("Pr_Select_AutoPersonLevel_Formuls");
            SqlCmd.Parameters.AddWithValue("@AutoPersonLevel_Id", AutoPersonLevel_Id).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }

        /// <summary>
        /// Runs Pr_UpdateCustumerId_Customers for one automatic person level and the current user,
        /// and returns only Execute's success flag.
        /// </summary>
        public bool Pr_UpdateCustumerId_Customers(string Id)
        {
            Command_SP("Pr_UpdateCustumerId_Customers");
            // The argument named Id is sent as @AutoPersonLevelId, so callers pass a level id
            // here, not a customer id.
            SqlCmd.Parameters.AddWithValue("@AutoPersonLevelId", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        #endregion
    }
}
