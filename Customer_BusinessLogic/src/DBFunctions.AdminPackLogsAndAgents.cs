/*
 * Wraps SQL Server stored procedures for admin MAC checks, pack logs, support dates, agent packs,
 * messages and agent transactions, as one part of the partial DBFunctions class. Each method binds
 * its arguments to the procedure's parameters by name and hands back a DataTable, a bool, or an
 * output value as a string. Some methods open their own SqlConnection from
 * CreateConnectionString(), fill a local table, and log any exception through
 * LorveVik.Application_Log before returning null or false. The rest use the inherited SqlCmd
 * member in a fixed order: Command_SP first, then parameters, then FillMethod or Execute. Output
 * values are read from SqlCmd after that call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Customer_DataAccess;
using Customer_DataAccess.DataProviders;
using static Customer_DataAccess.Parameters;

namespace Customer_BusinessLogic
{
  public partial class DBFunctions : DataBase
  {
    /// <summary>
    /// Runs Pr_Select_AdminMacs for one MAC string and returns the procedure's result set. It
    /// returns an empty table when nothing matches and null when any step throws.
    /// </summary>
    public DataTable Pr_Select_AdminMacs(string Mac)
    {
      // A new connection is created on every call, and the using block disposes it whether the
      // method returns a table or null from the catch.
      using (SqlConnection con = new SqlConnection(CreateConnectionString()))
      {
        SqlCommand Cmd = new SqlCommand();

        try
        {
          Cmd.Connection = con;
          Cmd.CommandType = CommandType.StoredProcedure;
          Cmd.CommandText = "Pr_Select_AdminMacs";
          // The value is sent as NVarChar, so the match is done by the procedure on text. No
          // trimming or case change happens on this side.
          Cmd.Parameters.AddWithValue("@Mac", Mac).SqlDbType = SqlDbType.NVarChar;

          DataTable dt = new DataTable();
          SqlDataAdapter da = new SqlDataAdapter();
          da.SelectCommand = Cmd;
          // Fill opens the closed connection itself and closes it afterwards, so no explicit
          // con.Open() is needed here. If the procedure returns no rows, dt comes back with zero
          // rows, not null.
          da.Fill(dt);
          return dt;
        }
        catch (Exception ex)
        {
          // The exception message is logged together with the procedure name and the fixed "",
          // "0", "" arguments. The null return is the only failure signal, so callers must test
          // for null separately from a table with zero rows.
          LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_AdminMacs", "", "0", "");
          return null;
        }
      }
    }
        /// <summary>
        /// Builds the support customer list from eighteen filters, using the inherited command
        /// helpers instead of a local connection. Each argument goes to the procedure parameter of
        /// the same name, and the procedure does the filtering.
        /// </summary>
        public DataTable Pr_Select_CustomerList_ForSupport(string AgentId,
            int PersonPackType,
            int PersonLevelType,
            int PackType,
            bool SearchStartGarranty,
            DateTime FromStartGarranty,
            DateTime ToStartGarranty,
            bool SearchEndGarranty,
            DateTime FromEndGarranty,
            DateTime ToEndGarranty,
            string FullName,
            string Phones,
            string GroupText,
            string ShopName,
            string CityText,
            string FullAddress,
            string Comment,
            int DayOfSupport)
        {
            // Command_SP must run before any parameter is added, because the following lines add
            // to SqlCmd. SqlCmd is a member rather than a local, so the build-then-run steps of
            // one call must not overlap another call on the same instance.
            Command_SP("Pr_Select_CustomerList_ForSupport");
            SqlCmd.Parameters.AddWithValue("@AgentId", AgentId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PersonPackType", PersonPackType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PersonLevelType", PersonLevelType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PackType", PackType).SqlDbType = SqlDbType.Int;
            // Each Search…Garranty bit is sent alongside its From/To pair, and the dates are sent
            // even when the bit is false. Every DateTime must still fit SQL Server's DateTime
            // range, which starts in 1753. default(DateTime), in year 1, would fail when the
            // command runs.
            SqlCmd.Parameters.AddWithValue("@SearchStartGarranty", SearchStartGarranty).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@FromStartGarranty", FromStartGarranty).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToStartGarranty", ToStartGarranty).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@SearchEndGarranty", SearchEndGarranty).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@FromEndGarranty", FromEndGarranty).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToEndGarranty", ToEndGarranty).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@FullName", FullName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Phones", Phones).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@GroupText", GroupText).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ShopName", ShopName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CityText", CityText).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FullAddress", FullAddress).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@DayOfSupport", DayOfSupport).SqlDbType = SqlDbType.Int;
            // The filled result of the procedure is returned as this method's result. Whatever
            // FillMethod yields on failure passes straight through.
            return FillMethod();
        }
        /// <summary>
        /// Reads the logs of one person pack, passing Comment as a text filter. Like
        /// Pr_Select_AdminMacs, it opens its own connection and returns null after logging any
        /// failure.
        /// </summary>
        public DataTable Pr_Select_PersonPackLogs(string PersonPackId, string Comment)
    {
      using (SqlConnection con = new SqlConnection(CreateConnectionString()))
      {
        SqlCommand Cmd = new SqlCommand();

        try
        {
          Cmd.Connection = con;
          Cmd.CommandType = CommandType.StoredProcedure;
          Cmd.CommandText = "Pr_Select_PersonPackLogs";

          // PersonPackId arrives as a string but is typed BigInt, so it is converted only when the
          // command runs. A non-numeric value such as "12a" throws inside Fill, which the catch
          // turns into a logged null.
          Cmd.Parameters.AddWithValue("@PersonPackId", PersonPackId).SqlDbType = SqlDbType.BigInt;
          Cmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;

          DataTable dt = new DataTable();
          SqlDataAdapter da = new SqlDataAdapter();
          da.SelectCommand = Cmd;
          da.Fill(dt);
          return dt;
        }
        catch (Exception ex)
        {
          LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_PersonPackLogs", "", "0", "");
          return null;
        }
      }
    }
    /// <summary>
    /// Sends one pack log row, with its alert flag, alert date, type and level, to
    /// Pr_InsUp_PersonPackLog. It returns true only when the call completes without an exception.
    /// </summary>
    public bool Pr_InsUp_PersonPackLog(string Id, DateTime Date, string UserId,
              string PersonPackId, string Comment, bool SysAlert,
              DateTime SysAlertDate, int LogType, int Level)
    {
      // Starts as false, so every path that does not reach the end of the try block reports
      // failure.
      bool result = false;

      using (SqlConnection con = new SqlConnection(CreateConnectionString()))
      {
        SqlCommand Cmd = new SqlCommand();

        try
        {
          Cmd.Connection = con;
          Cmd.CommandType = CommandType.StoredProcedure;
          Cmd.CommandText = "Pr_InsUp_PersonPackLog";

          Cmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
          Cmd.Parameters.AddWithValue("@Date", Date).SqlDbType = SqlDbType.DateTime;
          Cmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
          Cmd.Parameters.AddWithValue("@PersonPackId", PersonPackId).SqlDbType = SqlDbType.BigInt;
          Cmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
          Cmd.Parameters.AddWithValue("@SysAlert", SysAlert).SqlDbType = SqlDbType.Bit;
          Cmd.Parameters.AddWithValue("@SysAlertDate", SysAlertDate).SqlDbType = SqlDbType.DateTime;
          Cmd.Parameters.AddWithValue("@LogType", LogType).SqlDbType = SqlDbType.Int;
          Cmd.Parameters.AddWithValue("@Level", Level).SqlDbType = SqlDbType.Int;

          // Unlike the Fill-based methods, ExecuteNonQuery needs an already open connection.
          // Without this line the call would throw, be caught, and the method would return false
          // every time.
          con.Open();
          Cmd.ExecuteNonQuery();
          // The row count from ExecuteNonQuery is ignored. A procedure run that changes no rows
          // still counts as success.
          result = true;
        }
        catch (Exception ex)
        {
          result = false;
          LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_InsUp_PersonPackLog", "", "0", "");
        }
      }
      // The value is returned after the using block, so the connection is already disposed by the
      // time the caller gets the result.
      return result;
    }
    /// <summary>
    /// Writes one user activity log entry. The user id comes from the instance, not from the
    /// arguments.
    /// </summary>
    public bool Pr_Ins_UserLog(string RefId, string PartId,
              string OperationId, string Comment)
    {
            Command_SP("Pr_Ins_UserLog");
       
            SqlCmd.Parameters.AddWithValue("@RefId", RefId).SqlDbType = SqlDbType.BigInt;
            // UserId is not a parameter of this method. It is a member reached through the class,
            // so the entry records whatever that member holds at the time of the call.
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            // Username is always sent as an empty string from here, whatever user is logged.
            SqlCmd.Parameters.AddWithValue("@Username", "").SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PartId", PartId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@OperationId", OperationId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
       
            // The bool from Execute is returned unchanged, so its meaning for success follows that
            // helper.
            return Execute();
    }
    /// <summary>
    /// Runs Pr_DeActive_System for a pack number and system code and returns whatever rows the
    /// procedure selects. It returns null if anything throws.
    /// </summary>
    public DataTable Pr_DeActive_System(string PackNumber, string SystemCode,
              string UserId, string SystemId)
    {
      using (SqlConnection con = new SqlConnection(CreateConnectionString()))
      {
        SqlCommand Cmd = new SqlCommand();

        try
        {
          Cmd.Connection = con;
          Cmd.CommandType = CommandType.StoredProcedure;
          Cmd.CommandText = "Pr_DeActive_System";

          Cmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
          Cmd.Parameters.AddWithValue("@SystemCode", SystemCode).SqlDbType = SqlDbType.NVarChar;
          Cmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
          Cmd.Parameters.AddWithValue("@SystemId", SystemId).SqlDbType = SqlDbType.NVarChar;

          DataTable dt = new DataTable();
          SqlDataAdapter da = new SqlDataAdapter();
          da.SelectCommand = Cmd;
          // Fill executes the whole procedure, so any changes it makes take effect even when it
          // selects no rows and dt comes back empty.
          da.Fill(dt);
          return dt;
        }
        catch (Exception ex)
        {
          LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_DeActive_System", "", "0", "");
          return null;
        }
      }
    }

    /// <summary>
    /// The counterpart of Pr_DeActive_System, but without a pack number. It goes through the shared
    /// SqlCmd path instead of a local connection.
    /// </summary>
    public DataTable Pr_Active_System(string SystemCode, string UserId, string SystemId)
    {
            Command_SP("Pr_Active_System");

            SqlCmd.Parameters.AddWithValue("@SystemCode", SystemCode).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SystemId", SystemId).SqlDbType = SqlDbType.NVarChar;
         
            return FillMethod();
    }

    /// <summary>
    /// Returns the procedure's result set for one person pack's total amount. Any amount
    /// calculation happens in the procedure, not here. It returns null on failure.
    /// </summary>
    public DataTable Pr_Get_PackTotalAmount(string PersonPackId)
    {
      using (SqlConnection con = new SqlConnection(CreateConnectionString()))
      {
        SqlCommand Cmd = new SqlCommand();

        try
        {
          Cmd.Connection = con;
          Cmd.CommandType = CommandType.StoredProcedure;
          Cmd.CommandText = "Pr_Get_PackTotalAmount";

          Cmd.Parameters.AddWithValue("@PersonPackId", PersonPackId).SqlDbType = SqlDbType.BigInt;

          DataTable dt = new DataTable();
          SqlDataAdapter da = new SqlDataAdapter();
          da.SelectCommand = Cmd;
          da.Fill(dt);
          return dt;
        }
        catch (Exception ex)
        {
          LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Get_PackTotalAmount", "", "0", "");
          return null;
        }
      }
    }

    /// <summary>
    /// Loads one person's data by Id through its own connection. Zero rows means no match, and null
    /// means an exception was logged.
    /// </summary>
    public DataTable Pr_Select_PersonInfo(string Id)
    {
      using (SqlConnection con = new SqlConnection(CreateConnectionString()))
      {
        SqlCommand Cmd = new SqlCommand();

        try
        {
          Cmd.Connection = con;
          Cmd.CommandType = CommandType.StoredProcedure;
          Cmd.CommandText = "Pr_Select_PersonInfo";

          Cmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;

          DataTable dt = new DataTable();
          SqlDataAdapter da = new SqlDataAdapter();
          da.SelectCommand = Cmd;
          da.Fill(dt);
          return dt;
        }
        catch (Exception ex)
        {
          LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_PersonInfo", "", "0", "");
          return null;
        }
      }
    }
    /// <summary>
    /// Lists the support dates of one person pack. It has the same empty-versus-null behaviour as
    /// the other local-connection readers.
    /// </summary>
    public DataTable Pr_Select_PersonPackSupportDates(string PersonPackId)
    {
      using (SqlConnection con = new SqlConnection(CreateConnectionString()))
      {
        SqlCommand Cmd = new SqlCommand();

        try
        {
          Cmd.Connection = con;
          Cmd.CommandType = CommandType.StoredProcedure;
          Cmd.CommandText = "Pr_Select_PersonPackSupportDates";

          Cmd.Parameters.AddWithValue("@PersonPackId", PersonPackId).SqlDbType = SqlDbType.BigInt;

          DataTable dt = new DataTable();
          SqlDataAdapter da = new SqlDataAdapter();
          da.SelectCommand = Cmd;
          da.Fill(dt);
          return dt;
        }
        catch (Exception ex)
        {
          LorveVik.Application_Log.Write_To_LogFile(ex.Message, "Pr_Select_PersonPackSupportDates", "", "0", "");
          return null;
        }
      }
    }

    /// <summary>
    /// Takes no parameters: Command_SP followed directly by FillMethod returns the support type
    /// list.
    /// </summary>
    public DataTable Pr_Select_PersonPackSupportType()
    {
            Command_SP("Pr_Select_PersonPackSupportType");
         
            return FillMethod();
    }

    /// <summary>
    /// Loads the pack data needed before adding a support date. It passes the chosen support type
    /// and the PlanType integer straight through to the procedure.
    /// </summary>
    public DataTable Pr_Select_PersonPackInfo_ForAddSupportDate_New(string PersonPackId, string PersonPackSupportTypeId, int PlanType)
    {
            Command_SP("Pr_Select_PersonPackInfo_ForAddSupportDate_New");

            SqlCmd.Parameters.AddWithValue("@PersonPackId", PersonPackId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PersonPackSupportTypeId", PersonPackSupportTypeId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PlanType", PlanType).SqlDbType = SqlDbType.Int;
         
            return FillMethod();
    }

    /// <summary>
    /// Inserts a support date from an AddSupportDateItems object, copying eight of its properties
    /// into parameters. Item must not be null, or the first property access throws before Execute
    /// is reached.
    /// </summary>
    public bool Pr_Ins_PersonPackSupportDate_New(AddSupportDateItems Item)
    {
            Command_SP("Pr_Ins_PersonPackSupportDate_New");
      
            SqlCmd.Parameters.AddWithValue("@PersonPackId", Item.PersonPackId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PersonPackSupportTypeId", Item.PersonPackSupportTypeId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PlanType", Item.PlanType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PaymentId", Item.PaymentId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Item.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@LinkUserId", Item.LinkUserId).SqlDbType = SqlDbType.BigInt;
            // The factor number is typed BigInt, so it must hold a numeric value when the command
            // runs.
            SqlCmd.Parameters.AddWithValue("@BradetoFactorNumber", Item.BradetoFactorNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Item.Comment).SqlDbType = SqlDbType.NVarChar;
      
            return Execute();
    }

    /// <summary>
    /// Inserts an extra cost for a pack. TotalAmount, Discount and FinalAmount are sent exactly as
    /// given. For example, 1000, 100 and 950 would be stored unchanged, because this code neither
    /// computes nor checks FinalAmount.
    /// </summary>
    public bool Pr_Ins_PersonPackOtherCost(OtherCostItems Item)
    {
            Command_SP("Pr_Ins_PersonPackOtherCost");
        
            SqlCmd.Parameters.AddWithValue("@UserId", Item.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PersonPackId", Item.PersonPackId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@TotalAmount", Item.TotalAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Discount", Item.Discount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FinalAmount", Item.FinalAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@BradetoAccNumber", Item.BradetoAccNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Item.Comment).SqlDbType = SqlDbType.NVarChar;
       
            return Execute();
    }

    /// <summary>
    /// Returns pack items for one agent, limited to the date range FromDate to ToDate. How the
    /// range bounds are applied is left to the procedure.
    /// </summary>
    public DataTable Pr_Select_PackItems(string AgentId, DateTime FromDate, DateTime ToDate)
    {
            Command_SP("Pr_Select_PackItems");
          
            SqlCmd.Parameters.AddWithValue("@AgentId", AgentId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
           
            return FillMethod();
    }

    /// <summary>
    /// The admin view of support dates, filtered by agent and date range. It follows the same
    /// build-then-fill order as Pr_Select_PackItems.
    /// </summary>
    public DataTable Pr_Select_PersonPackSupportDates_ForAdmin(string AgentId,
              DateTime FromDate, DateTime ToDate)
    {
            Command_SP("Pr_Select_PersonPackSupportDates_ForAdmin");
            SqlCmd.Parameters.AddWithValue("@AgentId", AgentId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
      
            return FillMethod();
    }

    /// <summary>
    /// Searches user logs by agent, date range and four text filters. Empty strings are passed
    /// through as they are, and their meaning is decided by the procedure.
    /// </summary>
    public DataTable Pr_Select_UserLogs(string AgentId, DateTime FromDate, DateTime ToDate,
              string Username, string PartText, string OperationText, string Comment)
    {
            Command_SP("Pr_Select_UserLogs");
           
            SqlCmd.Parameters.AddWithValue("@AgentId", AgentId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@Username", Username).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PartText", PartText).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@OperationText", OperationText).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
        
            return FillMethod();
    }

    /// <summary>
    /// Searches all pack logs by range, type, level and text fields. Here PackNumber is sent as
    /// NVarChar, unlike the BigInt pack numbers elsewhere, so partial text can reach the procedure.
    /// </summary>
    public DataTable Pr_Select_All_PersonPackLogs(string AgentId, DateTime FromDate, DateTime ToDate,
              int LogType, int Level, string PackNumber, string PersonName, string ShopName,
              string Username, string Comment)
    {
            Command_SP("Pr_Select_All_PersonPackLogs");
            SqlCmd.Parameters.AddWithValue("@AgentId", AgentId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@LogType", LogType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Level", Level).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersonName", PersonName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ShopName", ShopName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Username", Username).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
         
            return FillMethod();
    }

    /// <summary>
    /// Stores a received message and returns the serial the procedure assigns. The result is "0"
    /// whenever Execute reports failure.
    /// </summary>
    public string Pr_Ins_ReciveMessage(DateTime Date, string From, string To, string Message)
    {
            Command_SP("Pr_Ins_ReciveMessage");
          
            SqlCmd.Parameters.AddWithValue("@Date", Date).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@From", From).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@To", To).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Message", Message).SqlDbType = SqlDbType.NVarChar;
            // The initial value 0 makes the provider infer an int parameter, and Direction turns
            // it into an output that the procedure fills. It can only be read after the command
            // has run.
            SqlCmd.Parameters.AddWithValue("@SendSerial", 0).Direction = ParameterDirection.Output;

            // If the procedure leaves the output unset, its value is DBNull and Convert.ToString
            // yields "". A real serial of 0 cannot be told apart from a failed call.
            if (Execute())
                return Convert.ToString(SqlCmd.Parameters["@SendSerial"].Value);
            return "0";
    }

    /// <summary>
    /// Records a sent message with its reference and the Msg text. Every field is sent as NVarChar,
    /// and the bool from Execute is returned.
    /// </summary>
    public bool Pr_Ins_SentMessage(string From, string To, string Message, string Refrence, string Msg)
    {
            Command_SP("Pr_Ins_SentMessage");
            SqlCmd.Parameters.AddWithValue("@From", From).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@To", To).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Message", Message).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Refrence", Refrence).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Msg", Msg).SqlDbType = SqlDbType.NVarChar;
      
            return Execute();
    }

    /// <summary>
    /// Deletes one person pack item. It passes the acting UserId and a Comment, which lets the
    /// procedure record who removed it and why.
    /// </summary>
    public bool Pr_Delete_PersonPackItem(string Id, string UserId, string Comment)
    {
            Command_SP("Pr_Delete_PersonPackItem");
           
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            
            return Execute();
    }

    /// <summary>
    /// Returns the pack type list with no filters.
    /// </summary>
    public DataTable Pr_Select_PackTypes()
    {
            Command_SP("Pr_Select_PackTypes");      
            return FillMethod();
    }
    public string Pr_Change_PackType(Change_PackTypeItems Item)
    {
            Command_SP("Pr_Change_PackType");    
            SqlCmd.Parameters.AddWithValue("@AgentPackId", Item.AgentPackId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PackNumber", Item.PackNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@OldPackType", Item.OldPackType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@OldPackTypeText", Item.OldPackTypeText).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@OldPackPrice", Item.OldPackPrice).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@NewPackType", Item.NewPackType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@NewPackTypeText", Item.NewPackTypeText).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@NewPackPrice", Item.NewPackPrice).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@BradetoFactorNumber", Item.BradetoFactorNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Item.Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", Item.UserId).SqlDbType = SqlDbType.BigInt;
            // The output is read from SqlCmd only after Execute, so this parameter must be added
            // before the command runs.
            SqlCmd.Parameters.AddWithValue("@Result", 0).Direction = ParameterDirection.Output;
          
            // Example: if the procedure sets @Result to 7, the caller gets "7". If Execute returns
            // false, the caller gets "0", the same string a procedure result of 0 would give.
            if (Execute())
                return Convert.ToString(SqlCmd.Parameters["@Result"].Value);           
            return "0";
    }

    public string Pr_Remove_PackFromAgent(string AgentPackId, string UserId, string Comment)
    {
            Command_SP("Pr_Remove_PackFromAgent");
            SqlCmd.Parameters.AddWithValue("@AgentPackId", AgentPackId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            if (Execute())
                return Convert.ToString(SqlCmd.Parameters["@ResId"].Value);
            return "0";
    }

    public string Pr_MovePackToOtherPerson(string MoveUserId, string PersonPackId,
              string PackNumber, string PersonNumber, string TicketId, string MoveComment)
    {
            Command_SP("Pr_MovePackToOtherPerson");
         
            SqlCmd.Parameters.AddWithValue("@MoveUserId", MoveUserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PersonPackId", PersonPackId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PackNumber", PackNumber).SqlDbType = SqlDbType.BigInt;
            // PersonNumber is the only identifier in this call sent as NVarChar. The others are
            // converted to BigInt when the command runs.
            SqlCmd.Parameters.AddWithValue("@PersonNumber", PersonNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@TicketId", TicketId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@MoveComment", MoveComment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            if (Execute())
                return Convert.ToString(SqlCmd.Parameters["@ResId"].Value);            
            return "0";
    }

    /// <summary>
    /// Lists the sub-packs of one agent.
    /// </summary>
    public DataTable Pr_Select_AgentSubPacks(string AgentId)
    {
            Command_SP("Pr_Select_AgentSubPacks");
         
            SqlCmd.Parameters.AddWithValue("@AgentId", AgentId).SqlDbType = SqlDbType.BigInt;
           
            return FillMethod();
    }

    public string Pr_Ins_SubPack_ForAgent(string AgentId, string UserId, string ProductId,
              string ProductName, string ProductCount, string ProductPrice,
              string Comment, string BradetoFactorNumber, string SourceAgentId)
    {
            Command_SP("Pr_Ins_SubPack_ForAgent");
           
            SqlCmd.Parameters.AddWithValue("@AgentId", AgentId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductName", ProductName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductCount", ProductCount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductPrice", ProductPrice).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@BradetoFactorNumber", BradetoFactorNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SourceAgentId", SourceAgentId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            if (Execute())
                return Convert.ToString(SqlCmd.Parameters["@ResId"].Value);
            return "0";
    }

    /// <summary>
    /// Lists one agent's sub-packs that are offered for sale. Any selection rule lives in the
    /// procedure.
    /// </summary>
    public DataTable Pr_Select_AgentSubPack_ForSell(string AgentId)
    {
            Command_SP("Pr_Select_AgentSubPack_ForSell");
           
            SqlCmd.Parameters.AddWithValue("@AgentId", AgentId).SqlDbType = SqlDbType.BigInt;
        
            return FillMethod();
    }

    /// <summary>
    /// Returns the procedure's list of empty packs, taking no arguments.
    /// </summary>
    public DataTable Pr_Select_EmptyPacks()
    { 
            Command_SP("Pr_Select_EmptyPacks");
            return FillMethod();
    }

    /// <summary>
    /// Lists one agent's transactions in a date range, filtered by the RefType integer and a
    /// Comment text.
    /// </summary>
    public DataTable Pr_Select_AgentTransactions(string AgentId, DateTime FromDate,
              DateTime ToDate, int RefType, string Comment)
    {
      
            Command_SP("Pr_Select_AgentTransactions");
            SqlCmd.Parameters.AddWithValue("@AgentId", AgentId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
         
            return FillMethod();
    }
    /// <summary>
    /// Returns the procedure's account totals for one agent over the same filters as
    /// Pr_Select_AgentTransactions, minus the Comment text.
    /// </summary>
    public DataTable Pr_Select_Agent_TotalAccounts(string AgentId, DateTime FromDate,
              DateTime ToDate, int RefType)
    {
        
            Command_SP("Pr_Select_Agent_TotalAccounts");     
            SqlCmd.Parameters.AddWithValue("@AgentId", AgentId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.Int;
         
            return FillMethod();
    }
  }

}
