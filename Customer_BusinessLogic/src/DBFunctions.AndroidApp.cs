/*
 * Wraps stored procedures used by the Android app and by the SMS sending work as methods of the
 * partial DBFunctions class, with one procedure per method. Every method builds a new
 * SqlConnection from CreateConnectionString and sets the command to a stored procedure with named,
 * explicitly typed parameters. It then runs the command either through SqlDataAdapter.Fill, which
 * returns result sets, or through Open plus ExecuteNonQuery for actions. No state is shared
 * between calls: each call opens and closes its own connection, and the finally block closes it
 * even after a failure. Errors never leave a method. They are written with
 * Application_Log.Write_To_LogFile and turned into null, false or, for the two string-returning
 * methods, the exception message.
 */
using System;
using System.Data;
using Customer_DataAccess;
using System.Data.SqlClient;
using LorveVik;

namespace Customer_BusinessLogic
{
    public partial class DBFunctions : DataBase
    {
        /// <summary>
        /// Returns one DataTable per result set the procedure produces, or null after a logged
        /// failure, so callers must check for null before reading Tables. Fill opens the closed
        /// connection itself and closes it again when it finishes, so no Open call is needed here.
        /// </summary>
        public DataSet Pr_RegisterPhone_ForAndroidApp(string Phone, string DeviceId, string Signature = "")
        {
            SqlConnection myConn = new SqlConnection(CreateConnectionString());
            SqlCommand myCommand = new SqlCommand();
            try
            {
                myCommand.Connection = myConn;
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "Pr_RegisterPhone_ForAndroidApp";

                // AddWithValue infers a type from the value, and the assignment then forces
                // NVarChar. A null string is not turned into DBNull, so the parameter counts as
                // not supplied. The procedure then uses its own default or throws, and a throw
                // ends in the catch below.
                myCommand.Parameters.AddWithValue("@Phone", Phone).SqlDbType = SqlDbType.NVarChar;
                myCommand.Parameters.AddWithValue("@DeviceId", DeviceId).SqlDbType = SqlDbType.NVarChar;
                myCommand.Parameters.AddWithValue("@Signature", Signature).SqlDbType = SqlDbType.NVarChar;
   
                DataSet myDataSet = new DataSet();
                SqlDataAdapter myDataAdaptor = new SqlDataAdapter();
                myDataAdaptor.SelectCommand = myCommand;
                myDataAdaptor.Fill(myDataSet);
                return myDataSet;
            }
            catch (Exception ex)
            {
                // The exception message is logged under the procedure name and swallowed. The
                // caller only sees null, so the cause can only be found in the log, not in the
                // return value.
                Application_Log.Write_To_LogFile(ex.Message, "Pr_RegisterPhone_ForAndroidApp", "", "0","");
                return null;
            }
            finally
            {
                // Close raises no error on a connection that was never opened or was already
                // closed by Fill, so this line runs on every path, including a failure before Fill
                // starts.
                myConn.Close();
            }
        }

        /// <summary>
        /// Takes no parameters and returns every result set of the procedure as tables of one
        /// DataSet, in the order the procedure produces them. Null means the call failed and was
        /// logged.
        /// </summary>
        public DataSet Pr_Select_CitiesAndGroups_AndroidApp()
        {
            SqlConnection myConn = new SqlConnection(CreateConnectionString());
            SqlCommand myCommand = new SqlCommand();
            try
            {
                myCommand.Connection = myConn;
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "Pr_Select_CitiesAndGroups_AndroidApp";

                DataSet myDataSet = new DataSet();
                SqlDataAdapter myDataAdaptor = new SqlDataAdapter();
                myDataAdaptor.SelectCommand = myCommand;
                myDataAdaptor.Fill(myDataSet);
                return myDataSet;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_CitiesAndGroups_AndroidApp", "", "0", "");
                return null;
            }
            finally
            {
                myConn.Close();
            }
        }

        /// <summary>
        /// Fills a single DataTable instead of a DataSet, so only the first result set the
        /// procedure returns reaches the caller. BirthDate goes as SQL DateTime, whose range starts
        /// in 1753. Passing DateTime.MinValue, which is year 1, therefore overflows when the
        /// command runs, and the method returns null.
        /// </summary>
        public DataTable Pr_InsUp_PersonPack_From_AndroidApp(long PersonId , string BusinessName , string FullName , string NationalCode , string PhoneNumber , int MarketType , long GroupId , DateTime BirthDate , long CityId, string Address, string DeviceId , string AppVersion)
        {
            SqlConnection myConn = new SqlConnection(CreateConnectionString());
            SqlCommand myCommand = new SqlCommand();
            try
            {
                myCommand.Connection = myConn;
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "Pr_InsUp_PersonPack_From_AndroidApp";

                // With CommandType.StoredProcedure the parameters bind by name, so their order
                // here need not match the order in which the procedure declares them.
                myCommand.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
                myCommand.Parameters.AddWithValue("@BusinessName", BusinessName).SqlDbType = SqlDbType.NVarChar;
                myCommand.Parameters.AddWithValue("@FullName", FullName).SqlDbType = SqlDbType.NVarChar;
                myCommand.Parameters.AddWithValue("@NationalCode", NationalCode).SqlDbType = SqlDbType.NVarChar;
                myCommand.Parameters.AddWithValue("@PhoneNumber", PhoneNumber).SqlDbType = SqlDbType.NVarChar;
                myCommand.Parameters.AddWithValue("@MarketType", MarketType).SqlDbType = SqlDbType.Int;
                myCommand.Parameters.AddWithValue("@GroupId", GroupId).SqlDbType = SqlDbType.BigInt;
                myCommand.Parameters.AddWithValue("@BirthDate", BirthDate).SqlDbType = SqlDbType.DateTime;
                myCommand.Parameters.AddWithValue("@CityId", CityId).SqlDbType = SqlDbType.BigInt;
                myCommand.Parameters.AddWithValue("@Address", Address).SqlDbType = SqlDbType.NVarChar;
                myCommand.Parameters.AddWithValue("@DeviceId", DeviceId).SqlDbType = SqlDbType.NVarChar;
                myCommand.Parameters.AddWithValue("@AppVersion", AppVersion).SqlDbType = SqlDbType.NVarChar;

                DataTable myDataTable = new DataTable();
                SqlDataAdapter myDataAdaptor = new SqlDataAdapter();
                myDataAdaptor.SelectCommand = myCommand;
                myDataAdaptor.Fill(myDataTable);
                return myDataTable;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_PersonPack_From_AndroidApp", "", "0", "");
                return null;
            }
            finally
            {
                myConn.Close();
            }
        }

        /// <summary>
        /// Sends the pack number as BigInt and the device id as NVarChar. The DataSet holds one
        /// table per result set and is null after a failure.
        /// </summary>
        public DataSet Pr_Get_BannerInfo_AppStatus_ForAndroidApp(long PackNumber, string DeviceId)
        {
            SqlConnection myConn = new SqlConnection(CreateConnectionString());
            SqlCommand myCommand = new SqlCommand();
            try
            {
                myCommand.Connection = myConn;
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "Pr_Get_BannerInfo_AppStatus_ForAndroidApp";

                myCommand.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                myCommand.Parameters.AddWithValue("@DeviceId", DeviceId).SqlDbType = SqlDbType.NVarChar;


                DataSet myDataSet = new DataSet();
                SqlDataAdapter myDataAdaptor = new SqlDataAdapter();
                myDataAdaptor.SelectCommand = myCommand;
                myDataAdaptor.Fill(myDataSet);
                return myDataSet;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Get_BannerInfo_AppStatus_ForAndroidApp", "", "0", "");
                return null;
            }
            finally
            {
                myConn.Close();
            }
        }

        /// <summary>
        /// Has the same shape as Pr_Select_SMSDemoCount below: both pass PackNumber and SentCount
        /// and differ only in the procedure they call.
        /// </summary>
        public DataSet Pr_Select_PackSMSInfoForAndroidApp(long PackNumber, int SentCount)
        {
            SqlConnection myConn = new SqlConnection(CreateConnectionString());
            SqlCommand myCommand = new SqlCommand();
            try
            {
                myCommand.Connection = myConn;
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "Pr_Select_PackSMSInfoForAndroidApp";

                myCommand.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                myCommand.Parameters.AddWithValue("@SentCount", SentCount).SqlDbType = SqlDbType.Int;


                DataSet myDataSet = new DataSet();
                SqlDataAdapter myDataAdaptor = new SqlDataAdapter();
                myDataAdaptor.SelectCommand = myCommand;
                myDataAdaptor.Fill(myDataSet);
                return myDataSet;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_PackSMSInfoForAndroidApp", "", "0", "");
                return null;
            }
            finally
            {
                myConn.Close();
            }
        }

        /// <summary>
        /// Returns the procedure's result sets in a DataSet, or null after a logged error.
        /// </summary>
        public DataSet Pr_Select_SMSDemoCount(long PackNumber, int SentCount)
        {
            SqlConnection myConn = new SqlConnection(CreateConnectionString());
            SqlCommand myCommand = new SqlCommand();
            try
            {
                myCommand.Connection = myConn;
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "Pr_Select_SMSDemoCount";

                myCommand.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                myCommand.Parameters.AddWithValue("@SentCount", SentCount).SqlDbType = SqlDbType.Int;


                DataSet myDataSet = new DataSet();
                SqlDataAdapter myDataAdaptor = new SqlDataAdapter();
                myDataAdaptor.SelectCommand = myCommand;
                myDataAdaptor.Fill(myDataSet);
                return myDataSet;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_SMSDemoCount", "", "0", "");
                return null;
            }
            finally
            {
                myConn.Close();
            }
        }


        /// <summary>
        /// Parameterless read; its result sets land in the DataSet in the order the procedure
        /// produces them.
        /// </summary>
        public DataSet Pr_Select_SMS_State()
        {
            SqlConnection myConn = new SqlConnection(CreateConnectionString());
            SqlCommand myCommand = new SqlCommand();
            try
            {
                myCommand.Connection = myConn;
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "Pr_Select_SMS_State";

                DataSet myDataSet = new DataSet();
                SqlDataAdapter myDataAdaptor = new SqlDataAdapter();
                myDataAdaptor.SelectCommand = myCommand;
                myDataAdaptor.Fill(myDataSet);
                return myDataSet;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_SMS_State", "", "0", "");
                return null;
            }
            finally
            {
                myConn.Close();
            }
        }

        public DataSet SMS_Pr_Select_SMSToSend(DateTime FromDate, DateTime ToDate)
        {
            SqlConnection myConn = new SqlConnection(CreateConnectionString());
            SqlCommand myCommand = new SqlCommand();
            try
            {
                myCommand.Connection = myConn;
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "SMS_Pr_Select_SMSToSend";
                // Both dates are typed SQL DateTime, so a value before 1753, such as
                // DateTime.MinValue, fails conversion when Fill runs, and the method returns null.
                myCommand.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
                myCommand.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
                DataSet myDataSet = new DataSet();
                SqlDataAdapter myDataAdaptor = new SqlDataAdapter();
                myDataAdaptor.SelectCommand = myCommand;
                myDataAdaptor.Fill(myDataSet);
                return myDataSet;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "SMS_Pr_Select_SMSToSend", "", "0", "");
                return null;
            }
            finally
            {
                myConn.Close();
            }
        }

        /// <summary>
        /// Runs an action procedure and reports only success or failure. It returns true once
        /// ExecuteNonQuery returns and false after any logged exception, with no affected-row count
        /// passed back.
        /// </summary>
        public bool SMS_Pr_MoveSMSToSents(string PostSMSItemId, string FinalSMSText, string State,string RetId)
        {
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand myCommand = new SqlCommand();
            try
            {
                myCommand.Connection = Conn;
                myCommand.CommandType = CommandType.StoredProcedure;
                // The other methods in this class keep the SqlCommand default timeout of 30
                // seconds.
                myCommand.CommandTimeout = 300;//==> set time out 5 mins
                myCommand.CommandText = "SMS_Pr_MoveSMSToSents";
                // The id arrives as a string but is typed BigInt, so it is converted when the
                // command runs. Text such as "12a" fails that conversion, the exception is caught
                // and the method returns false. @State two lines down is handled the same way.
                myCommand.Parameters.AddWithValue("@Id", PostSMSItemId).SqlDbType = SqlDbType.BigInt;
                myCommand.Parameters.AddWithValue("@FinalSMSText", FinalSMSText).SqlDbType = SqlDbType.NVarChar;
                myCommand.Parameters.AddWithValue("@State", State).SqlDbType = SqlDbType.BigInt;
                myCommand.Parameters.AddWithValue("@RetId", RetId).SqlDbType = SqlDbType.NVarChar;
          
                // The connection is opened explicitly here because ExecuteNonQuery, unlike Fill,
                // needs an already open connection.
                Conn.Open();
                myCommand.ExecuteNonQuery();
                return true;

            }

            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "SMS_Pr_MoveSMSToSents", "", "0", "");
                return false;
            }
            finally
            {
                Conn.Close();
            }

        }


        /// <summary>
        /// Result starts true, becomes false only in the catch, and is returned after finally has
        /// closed the connection.
        /// </summary>
        public bool SMS_Pr_Set_SMS_StateWithJson(string Json)
        {
            bool Result = true;
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand myCommand = new SqlCommand();
            try
            {
                myCommand.Connection = Conn;
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "SMS_Pr_Set_SMS_StateWithJson";
                // The Json text goes as one NVarChar parameter. This method neither parses nor
                // checks it, and passes it unchanged.
                myCommand.Parameters.AddWithValue("@Json", Json).SqlDbType = SqlDbType.NVarChar;
                Conn.Open();
                myCommand.ExecuteNonQuery();


                Result = true;
            }

            catch (Exception ex)
            {
                Result = false;
                Application_Log.Write_To_LogFile(ex.Message, "SMS_Pr_Set_SMS_StateWithJson", "", "0", "");
            }
            finally
            {
                Conn.Close();
            }
            return Result;
        }

        /// <summary>
        /// Takes no input and returns true once the procedure completes, or false after a logged
        /// exception.
        /// </summary>
        public bool Pr_SendSMS_ForFreePacks_BeforeExpire()
        {
            bool Result = true;
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand myCommand = new SqlCommand();
            try
            {
                myCommand.Connection = Conn;
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "Pr_SendSMS_ForFreePacks_BeforeExpire";
                Conn.Open();
                myCommand.ExecuteNonQuery();
                Result = true;
            }

            catch (Exception ex)
            {
                Result = false;
                // Unlike the earlier methods, this one passes the stack trace as the third log
                // argument alongside the message.
                Application_Log.Write_To_LogFile(ex.Message, "Pr_SendSMS_ForFreePacks_BeforeExpire", ex.StackTrace, "0", "");
            }
            finally
            {
                Conn.Close();
            }
            return Result;
        }


        /// <summary>
        /// Follows the same pattern as the method above: no parameters, the default command timeout
        /// and a boolean result.
        /// </summary>
        public bool Pr_Remove_ExpireFreeDate()
        {
            bool Result = true;
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand myCommand = new SqlCommand();
            try
            {
                myCommand.Connection = Conn;
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "Pr_Remove_ExpireFreeDate";
                Conn.Open();
                myCommand.ExecuteNonQuery();
                Result = true;
            }

            catch (Exception ex)
            {
                Result = false;
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Remove_ExpireFreeDate", ex.StackTrace, "0", "");
            }
            finally
            {
                Conn.Close();
            }
            return Result;
        }

        /// <summary>
        /// Only the first result set of the procedure reaches the returned DataTable. Null signals
        /// a logged failure.
        /// </summary>
        public DataTable Pr_Get_ReportFiles_ForPack(long PackNumber)
        {
            SqlConnection myConn = new SqlConnection(CreateConnectionString());
            SqlCommand myCommand = new SqlCommand();
            try
            {
                myCommand.Connection = myConn;
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "Pr_Get_ReportFiles_ForPack";

                myCommand.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;

                DataTable myDataTable = new DataTable();
                SqlDataAdapter myDataAdaptor = new SqlDataAdapter();
                myDataAdaptor.SelectCommand = myCommand;
                myDataAdaptor.Fill(myDataTable);
                return myDataTable;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Get_ReportFiles_ForPack", "", "0", "");
                return null;
            }
            finally
            {
                myConn.Close();
            }
        }

        public string Pr_InsUp_BradetoSnappExpress(long PackNumber,  string UserName, string Password, string ClientSecret, string ClientId, int DataType, string OtherData)
        {
            string ResId = "0";
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand myCommand = new SqlCommand();
            try
            {
                myCommand.Connection = Conn;
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "Pr_InsUp_BradetoSnappExpress";
                myCommand.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
    
                myCommand.Parameters.AddWithValue("@UserName", UserName).SqlDbType = SqlDbType.NVarChar;
                myCommand.Parameters.AddWithValue("@Password", Password).SqlDbType = SqlDbType.NVarChar;
                // ClientId and ClientSecret are added in a different order than the method's
                // arguments. Binding is by name, so this does not swap them.
                myCommand.Parameters.AddWithValue("@ClientId", ClientId).SqlDbType = SqlDbType.NVarChar;
                myCommand.Parameters.AddWithValue("@ClientSecret", ClientSecret).SqlDbType = SqlDbType.NVarChar;
                myCommand.Parameters.AddWithValue("@OtherData", OtherData).SqlDbType = SqlDbType.NVarChar;
                myCommand.Parameters.AddWithValue("@DataType", DataType).SqlDbType = SqlDbType.Int;
                // AddWithValue(0) infers an Int output parameter. Its initial value is not what
                // the caller receives, because the value is read back from the parameter after
                // execution.
                myCommand.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

                Conn.Open();
                myCommand.ExecuteNonQuery();
                // If the procedure leaves @ResId NULL, Value holds DBNull, and ToString turns it
                // into text rather than throwing.
                ResId = myCommand.Parameters["@ResId"].Value.ToString();
                return ResId;
            }

            catch (Exception ex)
            {
                // The exception message takes the place of the id in the return value.
                ResId = ex.Message;
                Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_BradetoSnappExpress", ex.StackTrace, "0", "");
                return ResId;
            }
            finally
            {
                Conn.Close();
            }

        }


        public string Pr_ForgetPass_ForAndroidApp(string PackNumber, int SystemCode,string NationalCode, string Signature)
        {
            string ResId = "0";
            SqlConnection Conn = new SqlConnection(CreateConnectionString());
            SqlCommand myCommand = new SqlCommand();
            try
            {
                myCommand.Connection = Conn;
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.CommandText = "Pr_ForgetPass_ForAndroidApp";
                // PackNumber is a string typed BigInt, and SystemCode is an int typed NVarChar.
                // Each is converted when the command runs, so a non-numeric PackNumber throws
                // there and the method returns that exception's message.
                myCommand.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
                myCommand.Parameters.AddWithValue("@SystemCode", SystemCode).SqlDbType = SqlDbType.NVarChar;
                myCommand.Parameters.AddWithValue("@NationalCode", NationalCode).SqlDbType = SqlDbType.NVarChar;
                myCommand.Parameters.AddWithValue("@Signature", Signature).SqlDbType = SqlDbType.NVarChar;
                myCommand.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

                Conn.Open();
                myCommand.ExecuteNonQuery();
                ResId = myCommand.Parameters["@ResId"].Value.ToString();
                return ResId;
            }

            catch (Exception ex)
            {
                ResId = ex.Message;
                Application_Log.Write_To_LogFile(ex.Message, "Pr_ForgetPass_ForAndroidApp", ex.StackTrace, "0", "");
                return ResId;
            }
            finally
            {
                // Closes the connection on the success path and on the error path alike, after the
                // return value has been decided.
                Conn.Close();
            }
        }

    }
}
