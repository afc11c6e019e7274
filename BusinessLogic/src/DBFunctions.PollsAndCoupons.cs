/*
 * Wraps SQL Server stored procedures for sales reports, Net and Vitrina settings, customer polls,
 * coupons and profit lookups, with one public method per procedure. Every method follows the same
 * sequence: Command_SP names the procedure, then typed parameters are added to the shared SqlCmd,
 * and the call ends with FillMethod when rows are read back or Execute when only success matters.
 * Methods that create or change a record register an output parameter and, after a successful
 * Execute, return its value as a string, or a fixed sentinel on failure. Several methods also read
 * or set shared values on Parameters, mainly UserId and RunScript_Type.
 */
using System;
using System.Data.SqlClient;
using PublicFunctions;
using DataAccess;
using System.Data;
using DataAccess.DataProviders;

namespace BusinessLogic
{
    public partial class DBFunctions : DataBase
    {
        /// <summary>
        /// Sets Parameters.RunScript_Type to 9 when Parameters.OpenFormsForFoodCourt is true, reads
        /// the rows, then sets it to 0. The reset runs whether or not the flag was set, so any
        /// nonzero value held before the call is also cleared. Both dates are sent whatever
        /// SearchDate is; how the procedure uses them is decided on the server.
        /// </summary>
        public DataTable Pr_Select_TempFactorReport3(bool SearchDate, DateTime FromDate, DateTime ToDate)
        {
            // Set before Command_SP and FillMethod, so the value is already in place while both
            // run.
            if (Parameters.OpenFormsForFoodCourt == true)
                Parameters.RunScript_Type = 9;
            Command_SP("Pr_Select_TempFactorReport3");
            SqlCmd.Parameters.AddWithValue("@SearchDate", SearchDate).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            DataTable Table = FillMethod();
            // Cleared right after the read, so later calls that share this setting start from 0
            // rather than 9.
            Parameters.RunScript_Type = 0;
            return Table;
        }

        /// <summary>
        /// Uses the same flag handling and date parameters as Pr_Select_TempFactorReport3, but
        /// calls a different procedure.
        /// </summary>
        public DataTable Pr_Select_TempFactorItems_TotalReport(bool SearchDate, DateTime FromDate, DateTime ToDate)
        {
            if (Parameters.OpenFormsForFoodCourt == true)
                Parameters.RunScript_Type = 9;
            Command_SP("Pr_Select_TempFactorItems_TotalReport");
            SqlCmd.Parameters.AddWithValue("@SearchDate", SearchDate).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            DataTable Table = FillMethod();
            Parameters.RunScript_Type = 0;
            return Table;
        }

        /// <summary>
        /// تنظیمات سرور نت
        /// </summary>
        public DataTable Pr_Select_Net_ServerSettings()
        {
            // Takes no parameters and returns the DataTable from FillMethod as is.
            Command_SP("Pr_Select_Net_ServerSettings");
            return FillMethod();
        }

        public DataTable Pr_Select_Vitrina_Settings()
        {
            // Takes no parameters and returns the FillMethod result directly.
            Command_SP("Pr_Select_Vitrina_Settings");
            return FillMethod();
        }

        /// <summary>
        /// درج تنظیمات نت
        /// </summary>
        public bool Pr_Ins_Net_ServerSettings(bool Status, string SystemId, string SendTime, string SendInfo)
        {
            // SystemId arrives as a string but is declared BigInt, so it must be whole-number text
            // in the Int64 range for the conversion when the command runs. SendTime and SendInfo
            // go as NVarChar text.
            Command_SP("Pr_Ins_Net_ServerSettings");
            SqlCmd.Parameters.AddWithValue("@Status", Status).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@SystemId", SystemId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SendTime", SendTime).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SendInfo", SendInfo).SqlDbType = SqlDbType.NVarChar;
            // The user id is not a parameter of this method; it comes from the shared
            // Parameters.UserId.
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        public bool Pr_Ins_Vitrina_Settings(bool Status, string SystemId, string Password, string TimerInterval, string UserId)
        {
            Command_SP("Pr_Ins_Vitrina_Settings");
            SqlCmd.Parameters.AddWithValue("@Status", Status).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@SystemId", SystemId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Password", Password).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@TimerInterval", TimerInterval).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        public bool Pr_CC_Move_GrantsToServer()
        {
            // Runs with no parameters and returns only whether Execute succeeded; no rows are
            // read.
            Command_SP("Pr_CC_Move_GrantsToServer");
            return Execute();
        }

        public bool Pr_Ins_SalesReport_ForNet(int SaleType)
        {
            // SaleType is passed through unchanged as an int, and the result is Execute's success
            // flag.
            Command_SP("Pr_Ins_SalesReport_ForNet");
            SqlCmd.Parameters.AddWithValue("@SaleType", SaleType).SqlDbType = SqlDbType.Int;
            return Execute();
        }


        public DataTable Pr_Select_Poll_Questions(int QuestionStatus)
        {
            // QuestionStatus is an int filter here, while Pr_InsUp_Poll_Question takes a bool of
            // the same name and sends it as a bit.
            Command_SP("Pr_Select_Poll_Questions");
            SqlCmd.Parameters.AddWithValue("@QuestionStatus", QuestionStatus).SqlDbType = SqlDbType.Int;
            return FillMethod();
        }

        public string Pr_InsUp_Poll_Question(string Id, string Title, string QuestionType, string GrantType, string MinGrant, string MaxGrant,bool QuestionStatus)
        {
            // Inserts or updates one question. It returns the @ResId output as a string after a
            // successful Execute, or "0" when Execute fails. Id, QuestionType, GrantType, MinGrant
            // and MaxGrant are strings declared BigInt or Int, so they must hold numeric text.
            Command_SP("Pr_InsUp_Poll_Question");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@QuestionType", QuestionType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@GrantType", GrantType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@MinGrant", MinGrant).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@MaxGrant", MaxGrant).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@QuestionStatus", QuestionStatus).SqlDbType = SqlDbType.Bit;
            // Registered with the value 0 and then switched to Output, so the procedure's assigned
            // value replaces it. The int 0 also makes the inferred parameter type Int.
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            // The output is read only after a true Execute. "0" therefore means failure unless the
            // procedure itself sets @ResId to 0. If @ResId comes back null, the value is DBNull
            // and ToString gives an empty string, not "0".
            if (Execute() == true)
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }

        public bool Pr_InsUp_Poll_QuestionOption(string Id, string QuestionId, string Title, string OptionGrant)
        {
            // Adds or updates one option of a question. QuestionId and OptionGrant are numeric
            // strings sent as BigInt and Int, and only Execute's success is returned.
            Command_SP("Pr_InsUp_Poll_QuestionOption");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@QuestionId", QuestionId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Title", Title).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@OptionGrant", OptionGrant).SqlDbType = SqlDbType.Int;
            return Execute();
        }

        public DataTable Pr_Select_Poll_QuestionOptions(string QuestionId)
        {
            // QuestionId must be numeric text because it is declared BigInt.
            Command_SP("Pr_Select_Poll_QuestionOptions");
            SqlCmd.Parameters.AddWithValue("@QuestionId", QuestionId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }

        public DataTable Pr_Select_Factors_ForPolling(DateTime FromDate, DateTime ToDate, string FactorNumber, string CustomerName, string CustomerPhone, string CustomerAddress, string FactorType, string UserName, string PayType, string DriverName, string Comment, int PollStatus)
        {
            // Sends twelve filters in one call: a date range, the factor number as BigInt, eight
            // text filters as NVarChar and PollStatus as an int. FactorNumber must be numeric
            // text, since an empty string cannot be converted to BigInt. How empty text filters
            // are treated is up to the procedure.
            Command_SP("Pr_Select_Factors_ForPolling");
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@FactorNumber", FactorNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@CustomerName", CustomerName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CustomerPhone", CustomerPhone).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CustomerAddress", CustomerAddress).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FactorType", FactorType).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserName", UserName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PayType", PayType).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@DriverName", DriverName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PollStatus", PollStatus).SqlDbType = SqlDbType.Int;
            return FillMethod();
        }

        public DataTable Pr_Select_QuestionForPolling(string FactorId)
        {
            // FactorId is a string sent as BigInt; the rows are returned unchanged.
            Command_SP("Pr_Select_QuestionForPolling");
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }

        public DataTable Pr_Select_Poll_QuestionOptions_ForPolling(string Poll_FactorPolling_Id, string QuestionId)
        {
            // Needs both the polling record id and the question id, and sends each as BigInt.
            Command_SP("Pr_Select_Poll_QuestionOptions_ForPolling");
            SqlCmd.Parameters.AddWithValue("@Poll_FactorPolling_Id", Poll_FactorPolling_Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@QuestionId", QuestionId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }

        public string Pr_InsUp_Poll_FactorPolling(string Id, string FactorId, DateTime Date, string PollStatus, string PollForUserId, string PollAnswerByName, string PollComment)
        {
            // Creates or updates a polling record and returns @ResId as a string, or "0" when
            // Execute fails. @UserId comes from Parameters.UserId, while PollForUserId is a
            // separate id from the caller. PollStatus is a string sent as BigInt.
            Command_SP("Pr_InsUp_Poll_FactorPolling");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Date", Date).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PollStatus", PollStatus).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PollForUserId", PollForUserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PollAnswerByName", PollAnswerByName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PollComment", PollComment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute() == true)
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }


        public bool Pr_Ins_Poll_FactorPolling_Answer(string Id, string FactorId, string QuestionType, string Poll_FactorPollingId, string Poll_QuestionId, string Poll_QuestionOptionId, string OptionGrant, string AnswerText, string GrantFor, string GrantForId,string PollForUserId)
        {
            // Stores one answer row from eleven string values. QuestionType, OptionGrant and
            // GrantFor are declared Int and the ids BigInt, so each must be numeric text.
            // AnswerText is the only free text sent, and only Execute's success is returned.
            Command_SP("Pr_Ins_Poll_FactorPolling_Answer");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@QuestionType", QuestionType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Poll_FactorPollingId", Poll_FactorPollingId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Poll_QuestionId", Poll_QuestionId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Poll_QuestionOptionId", Poll_QuestionOptionId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@OptionGrant", OptionGrant).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@AnswerText", AnswerText).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@GrantFor", GrantFor).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@GrantForId", GrantForId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PollForUserId", PollForUserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        public DataTable Pr_Select_Poll_FactorPollings(string Id)
        {
            // Id is sent as BigInt, and the resulting rows are returned as they are.
            Command_SP("Pr_Select_Poll_FactorPollings");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }

        public DataTable Pr_Select_Poll_FactorPollings_Report(DateTime FromDate, DateTime ToDate, string UserId)
        {
            // UserId here is a filter supplied by the caller, not Parameters.UserId.
            Command_SP("Pr_Select_Poll_FactorPollings_Report");
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }

        public DataTable Pr_Select_PollItems_Grants(DateTime FromDate, DateTime ToDate)
        {
            // Only the date range is sent, so no other filter narrows the result.
            Command_SP("Pr_Select_PollItems_Grants");
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            return FillMethod();
        }

        public DataTable Pr_Select_PollPerson_Grants(string GrantFor, string GrantForId, DateTime FromDate, DateTime ToDate)
        {
            // GrantFor is declared BigInt here, whereas the answer insert declares it Int. It is
            // sent together with GrantForId and the date range.
            Command_SP("Pr_Select_PollPerson_Grants");
            SqlCmd.Parameters.AddWithValue("@GrantFor", GrantFor).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@GrantForId", GrantForId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            return FillMethod();
        }

        /// <summary>
        /// بررسی حذف نظر سنجی 
        /// </summary>
        public string Pr_Check_For_DeletePollQuestion(string QuestionId)
        {
            // Reads the check result as rows instead of through an output parameter.
            Command_SP("Pr_Check_For_DeletePollQuestion");
            SqlCmd.Parameters.AddWithValue("@QuestionId", QuestionId).SqlDbType = SqlDbType.BigInt;
            DataTable Table = FillMethod();
            // Maps the outcome to a string: "-2" when FillMethod gives null, "-1" when it gives an
            // empty table, and otherwise the first row's TotalCount. For example, a first row with
            // TotalCount 3 returns "3". Only the first row is read.
            if (Table == null)
                return "-2";
            else if (Table.Rows.Count == 0)
                return "-1";
            else
                return Table.Rows[0]["TotalCount"].ToString();
        }

        public bool Pr_Delete_PollQuestion(string QuestionId, string Comment)
        {
            // Sends the question id and the Comment text, and takes the acting user from
            // Parameters.UserId. Only Execute's result is returned.
            Command_SP("Pr_Delete_PollQuestion");
            SqlCmd.Parameters.AddWithValue("@QuestionId", QuestionId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }

        public DataTable Pr_Select_Coupons(string PersonCodeName, string CouponAmount, string Comment, string Type)
        {
            // CouponAmount is sent here as NVarChar text, while the coupon insert sends it as
            // BigInt. Type is the only numeric filter.
            Command_SP("Pr_Select_Coupons");
            SqlCmd.Parameters.AddWithValue("@PersonCodeName", PersonCodeName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CouponAmount", CouponAmount).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.Int;
            return FillMethod();
        }

        public string Pr_InsUp_RequestCoupon(Coupon_Items Data)
        {
            // Takes every field from one Coupon_Items object instead of separate arguments, and
            // uses its UserId field rather than Parameters.UserId. CouponPrecent and
            // FactorBaseAmount go as Decimal, the three dates as DateTime, and the ids, amount and
            // DiscountCode as BigInt. Returns @ResId as a string on success and "0" otherwise.
            Command_SP("Pr_InsUp_RequestCoupon");
            SqlCmd.Parameters.AddWithValue("@Id", Data.Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@RequestDate", Data.RequestDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@CouponType", Data.CouponType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@PersonId", Data.PersonId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@CouponAmount", Data.CouponAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@CouponPrecent", Data.CouponPrecent).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@StartDate", Data.StartDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDate", Data.EndDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@Comment", Data.Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@DiscountCode", Data.DiscountCode).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorBaseAmount", Data.FactorBaseAmount).SqlDbType = SqlDbType.Decimal;
            SqlCmd.Parameters.AddWithValue("@MaxUsedCount", Data.MaxUsedCount).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@UserId", Data.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }

        public string Pr_Delete_Coupon(string Id)
        {
            // Returns the @RefId output as a string on success. Failure gives "-1" here, not the
            // "0" used by the insert methods, so callers must compare against "-1".
            Command_SP("Pr_Delete_Coupon");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@RefId", 0).Direction = ParameterDirection.Output;

            if (Execute())
                return SqlCmd.Parameters["@RefId"].Value.ToString();
            else
                return "-1";
        }

        public DataTable Pr_Select_CouponItems(string CouponId,string Number, string PersonCode, string PersonName, string PersonPhone, string CouponNumber, int UsedType)
        {
            // Number is sent as NVarChar here but as BigInt in Pr_InsUp_CouponItem and
            // Pr_Select_CouponInfo_ByNumber. UsedType is the int filter, and CouponId must be
            // numeric text.
            Command_SP("Pr_Select_CouponItems");
            SqlCmd.Parameters.AddWithValue("@CouponId", CouponId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Number", Number).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersonCode", PersonCode).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersonName", PersonName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersonPhone", PersonPhone).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CouponNumber", CouponNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UsedType", UsedType).SqlDbType = SqlDbType.Int;
            return FillMethod();
        }

        public string Pr_InsUp_CouponItem(string Id, string CouponId, string Number, string PersonId, string PersonCode, string PersonName, string PersonPhone, int CouponType, string CouponAmount, string CouponNumber)
        {
            // Inserts or updates one coupon item. The person is sent both as PersonId and as code,
            // name and phone text, and @UserId comes from Parameters.UserId. Number, CouponAmount
            // and the ids must be numeric text because they are declared BigInt. Returns @ResId as
            // a string on success and "0" on failure.
            Command_SP("Pr_InsUp_CouponItem");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@CouponId", CouponId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Number", Number).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PersonCode", PersonCode).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersonName", PersonName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersonPhone", PersonPhone).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CouponType", CouponType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@CouponAmount", CouponAmount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@CouponNumber", CouponNumber).SqlDbType = SqlDbType.NVarChar;

            
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }

        public DataTable Pr_Check_CouponNumber(string CouponNumber)
        {
            // Looks up a coupon number as text and returns whatever rows the procedure gives.
            Command_SP("Pr_Check_CouponNumber");
            SqlCmd.Parameters.AddWithValue("@CouponNumber", CouponNumber).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }

        public bool Pr_Delete_CouponItem(string Id, string UserId)
        {
            // The caller supplies the user id here, unlike the other deletes, which take
            // Parameters.UserId. Only Execute's success is returned.
            Command_SP("Pr_Delete_CouponItem");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;

         

            return Execute();
        }

       

        public DataTable Pr_Select_CouponItemInfo_ByNumber(string CouponNumber,int CouponType,bool BarcodeOrNumber)
        {
            // BarcodeOrNumber is sent as a bit next to the number and the type; which lookup each
            // value selects is decided by the procedure.
            Command_SP("Pr_Select_CouponItemInfo_ByNumber");
            SqlCmd.Parameters.AddWithValue("@CouponNumber", CouponNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CouponType", CouponType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@BarcodeOrNumber", BarcodeOrNumber).SqlDbType = SqlDbType.Bit;
            return FillMethod();
        }

        public bool Pr_Update_CouponItem_FactorInfo(string FactorId,string Amount,string CouponNumber,int CouponType)
        {
            // Amount is a string sent as BigInt, so decimal text such as "12.5" cannot be
            // converted. The coupon is identified by its number text and type.
            Command_SP("Pr_Update_CouponItem_FactorInfo");
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Amount", Amount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@CouponNumber", CouponNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CouponType", CouponType).SqlDbType = SqlDbType.Int;
            
            // The acting user comes from Parameters.UserId, not from an argument.
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }

        public DataTable Pr_Select_CouponInfo_ByNumber(string Number,int CouponType)
        {
            // Number is sent as BigInt, so it must be whole-number text, unlike the NVarChar
            // coupon numbers used elsewhere.
            Command_SP("Pr_Select_CouponInfo_ByNumber");
            SqlCmd.Parameters.AddWithValue("@Number", Number).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@CouponType", CouponType).SqlDbType = SqlDbType.Int;
            return FillMethod();
        }

        public string Pr_SaveCardId_ForCoupon(string CouponItemId, string CardId, string UserId)
        {
            // Links a card id, sent as NVarChar text, to a coupon item. The @UserId sent is
            // Parameters.UserId. Returns @ResId as a string on success and "0" on failure.
            Command_SP("Pr_SaveCardId_ForCoupon");
            SqlCmd.Parameters.AddWithValue("@CouponItemId", CouponItemId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@CardId", CardId).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;

            if (Execute())
                return SqlCmd.Parameters["@ResId"].Value.ToString();
            else
                return "0";
        }

        public DataTable Pr_Select_CardInfo_ByCardId(string CardId)
        {
            // CardId is matched as NVarChar text, and the rows are returned unchanged.
            Command_SP("Pr_Select_CardInfo_ByCardId");
            SqlCmd.Parameters.AddWithValue("@CardId", CardId).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }

    

        public DataTable Pr_ProductToPerson_Report(string PersonId, int RunScript_Type, DateTime FromDate, DateTime ToDate, bool DateCheck)
        {
            // RunScript_Type comes in as an argument and goes to the procedure as @RunScript_Type;
            // Parameters.RunScript_Type is neither read nor changed. DateCheck is sent as a bit
            // together with the date range.
            Command_SP("Pr_ProductToPerson_Report");
            SqlCmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@RunScript_Type", RunScript_Type).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@DateCheck", DateCheck).SqlDbType = SqlDbType.Bit;
            return FillMethod();
        }



        /// <summary>
        /// جستجوی بین فروشگاه ها و لیست شعبه ها
        /// </summary>
        public DataTable Pr_Select_Search_RefId(string RefText, int RefType, int SearchType)
        {
            // Uses the same set-to-9, reset-to-0 handling of Parameters.RunScript_Type as the two
            // report reads at the top, so Parameters.RunScript_Type is 0 once this method returns.
            if (Parameters.OpenFormsForFoodCourt == true)
                Parameters.RunScript_Type = 9;
            // RefType and SearchType are passed through as ints next to the search text.
            Command_SP("Pr_Select_Search_RefId");
            SqlCmd.Parameters.AddWithValue("@RefText", RefText).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@SearchType", SearchType).SqlDbType = SqlDbType.Int;
            DataTable Table = FillMethod();
            Parameters.RunScript_Type = 0;
            return Table;
        }

        public DataTable Pr_Select_FactorItem_Profits(string FactorId)
        {
            // FactorId must be numeric text because it is declared BigInt.
            Command_SP("Pr_Select_FactorItem_Profits");
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }

        public DataTable Pr_Select_FactorAmountItems_Profit(string FactorId)
        {
            // Takes the same single FactorId as Pr_Select_FactorItem_Profits but calls a different
            // procedure.
            Command_SP("Pr_Select_FactorAmountItems_Profit");
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }

    }
}
