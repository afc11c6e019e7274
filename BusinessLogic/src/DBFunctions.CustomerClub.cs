/*
 * Passes calls from the application to SQL Server stored procedures, one public method per
 * procedure, each named after the procedure it runs. Every method follows the same order on the
 * inherited SqlCmd. It calls Command_SP with the procedure name, adds parameters with an explicit
 * SqlDbType, and then runs Execute for writes, which yields a bool, or FillMethod for reads, which
 * yields a DataTable. Ids and amounts mostly arrive as strings, and SqlClient converts them to
 * BigInt, Int or Float only when the command runs. Some writes send the static
 * DataAccess.Parameters.UserId, while others take the user id from an argument or a data object.
 * The Bosta readers also set the static RunScript_Type before each call and put it back to 0
 * afterwards.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using static DataAccess.Parameters;

namespace BusinessLogic
{
    public partial class DBFunctions : DataAccess.DataBase
    {

        #region CC
        /// <summary>
        /// Sends no parameters, so any narrowing of the returned rows is left to the procedure or
        /// the caller.
        /// </summary>
        public DataTable Pr_Select_CC_SellProduct_Grants()
        {
            Command_SP("Pr_Select_CC_SellProduct_Grants");
            return FillMethod();
        }
        public string Pr_InsUp_CC_SellProduct_Grant(string Id, string GroupProduct, string ProductId, string Grant, string PersonGroupId)
        {
            Command_SP("Pr_InsUp_CC_SellProduct_Grant");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@GroupProduct", GroupProduct).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PersonGroupId", PersonGroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Grant", Grant).SqlDbType = SqlDbType.Float;
            // The acting user comes from the static DataAccess.Parameters.UserId, not from an
            // argument, so it has to be set before this method is called.
            SqlCmd.Parameters.AddWithValue("@UserId", DataAccess.Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            // AddWithValue with 0 gives the output parameter an Int type inferred from the
            // literal; its Value is then replaced by whatever the procedure writes.
            SqlCmd.Parameters.AddWithValue("@Res", 0).Direction = ParameterDirection.Output;
            // @Res is read only after a successful Execute. A DBNull result turns into an empty
            // string through ToString, while a failed Execute yields "0", the same text a
            // procedure result of 0 would give.
            if (Execute()) return SqlCmd.Parameters["@Res"].Value.ToString();
            return "0";
        }
        /// <summary>
        /// Deletes one grant row by Id, passing the current static UserId along, and returns
        /// Execute's success flag.
        /// </summary>
        public bool Pr_Delete_CC_SellProduct_Grant(string Id)
        {
            Command_SP("Pr_Delete_CC_SellProduct_Grant");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", DataAccess.Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        /// <summary>
        /// Only FactorId is sent, so unlike the save and delete methods here, no user id goes with
        /// this call.
        /// </summary>
        public bool Pr_Calculate_Ins_CC_PersonGrant(string FactorId)
        {
            Command_SP("Pr_Calculate_Ins_CC_PersonGrant");
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            return Execute();       
        }
        /// <summary>
        /// Searches person grants by text filters and an optional grant range. FromGrant and
        /// ToGrant are sent whatever SearchGrant holds, so both must still convert to Float even
        /// when the range is off. An empty string fails that conversion when the command runs.
        /// </summary>
        public DataTable Pr_Select_CC_PersonGrants(string GroupId, string Number, string FullName, string Phone, string Mobile, string GroupName, string CardNumber, bool SearchGrant, string FromGrant, string ToGrant)
        {
            Command_SP("Pr_Select_CC_PersonGrants");
            // GroupId goes out as BigInt, so it must be a numeric string even when the other
            // filters are blank; the NVarChar text filters below accept empty strings.
            SqlCmd.Parameters.AddWithValue("@GroupId", GroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Number", Number).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FullName", FullName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Phone", Phone).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Mobile", Mobile).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@GroupName", GroupName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CardNumber", CardNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SearchGrant", SearchGrant).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@FromGrant", FromGrant).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@ToGrant", ToGrant).SqlDbType = SqlDbType.Float;

            return FillMethod();
        }
        /// <summary>
        /// FromDate and ToDate are always sent, even when SearchDate is false, so they must lie
        /// within the SQL datetime range; DateTime.MinValue lies outside it and fails when the
        /// parameter is converted.
        /// </summary>
        public DataTable Pr_Select_CC_PersonGrant_Transactions(string PersonId, string GrantComment, bool SearchDate, DateTime FromDate, DateTime ToDate)
        {
            Command_SP("Pr_Select_CC_PersonGrant_Transactions");
            SqlCmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@GrantComment", GrantComment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SearchDate", SearchDate).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;

            return FillMethod();
        }
        /// <summary>
        /// Unlike the save method below, SellPrice and Grant go out here as NVarChar, so any text,
        /// including an empty string, passes through unconverted and is interpreted only by the
        /// procedure.
        /// </summary>
        public DataTable Pr_Select_CC_ProductGifts(string ProductName, string GroupName, string SellPrice, string Grant)
        {
            Command_SP("Pr_Select_CC_ProductGifts");
            SqlCmd.Parameters.AddWithValue("@ProductName", ProductName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@GroupName", GroupName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@SellPrice", SellPrice).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Grant", Grant).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }
        public string Pr_InsUp_CC_ProductGift(string Id, string ProductId, string Grant)
        {
            Command_SP("Pr_InsUp_CC_ProductGift");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Grant", Grant).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@UserId", DataAccess.Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Res", 0).Direction = ParameterDirection.Output;
            if (Execute()) return SqlCmd.Parameters["@Res"].Value.ToString();
            return "0";
        }
        /// <summary>
        /// Every value, the user id included, is read from the CC_PersonGrants object rather than
        /// from the static parameters. Data therefore must not be null, or the first property read
        /// throws NullReferenceException before anything is sent.
        /// </summary>
        public bool Pr_Ins_CC_PersonGrants(DataAccess.DataProviders.CC_PersonGrants Data)
        {
            Command_SP("Pr_Ins_CC_PersonGrants");
            SqlCmd.Parameters.AddWithValue("@UserId", Data.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PersonId", Data.PersonId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Grant", Data.Grant).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@RefType", Data.RefType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@RefId", Data.RefId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FactorId", Data.FactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Data.Comment).SqlDbType = SqlDbType.NVarChar;
            // Del and CCType go out as Int, so whatever those properties hold must convert to a
            // 32-bit integer.
            SqlCmd.Parameters.AddWithValue("@Del", Data.Del).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@CCType", Data.CCType).SqlDbType = SqlDbType.Int;
            return Execute();
        }
        /// <summary>
        /// The user id comes from the argument instead of the static DataAccess.Parameters.UserId,
        /// so the caller decides which id travels with the reset; Type is passed through as a plain
        /// int.
        /// </summary>
        public bool Pr_Reset_CC_PersonGrants(string UserId, int Type, string Comment)
        {
            Command_SP("Pr_Reset_CC_PersonGrants");
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Type", Type).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            return Execute();
        }
        /// <summary>
        /// Deletes one product gift by Id, passing the current static UserId, and returns Execute's
        /// flag.
        /// </summary>
        public bool Pr_Delete_CC_ProductGift(string Id)
        {
            Command_SP("Pr_Delete_CC_ProductGift");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", DataAccess.Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        /// <summary>
        /// StorageId goes out as NVarChar while ProductGroupId goes out as BigInt, so only
        /// ProductGroupId has to be numeric. ReportType is passed through unchanged, and the
        /// procedure gives it its meaning.
        /// </summary>
        public DataTable Pr_Select_ProductRemain(int ReportType, string StorageId, string NameCode, string ProductGroupId, DateTime FromDate, DateTime ToDate)
        {
            Command_SP("Pr_Select_ProductRemain");
            SqlCmd.Parameters.AddWithValue("@ReportType", ReportType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@StorageId", StorageId).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@NameCode", NameCode).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductGroupId", ProductGroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            return FillMethod();
        }
        /// <summary>
        /// Discount is converted to Int and DiscountPrecent to Float when the command runs. No
        /// comma stripping is done here, unlike Pr_Save_PersonDiscount_ByGroup, so "5000" converts
        /// but "5,000" does not.
        /// </summary>
        public bool Pr_Save_ProductDiscount_ByGroup(string GroupId, string Discount, string DiscountPrecent)
        {
            Command_SP("Pr_Save_ProductDiscount_ByGroup");
            SqlCmd.Parameters.AddWithValue("@GroupId", GroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Discount", Discount).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@DiscountPrecent", DiscountPrecent).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@UserId", DataAccess.Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        public int Pr_Save_CC_Settings(string Id, int CCType, int GrantType, string ResetGrantsAfter, string ResetGrant, bool SendToServer, int CardType, int OpenReadCardForm, int ShowKnowWayFormAfterSaveFactor, int SaveKnowWayFor, DateTime? StartDate)
        {
            Command_SP("Pr_Save_CC_Settings");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@CCType", CCType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@GrantType", GrantType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ResetGrantsAfter", ResetGrantsAfter).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ResetGrant", ResetGrant).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@SendToServer", SendToServer).SqlDbType = SqlDbType.Bit;  
            SqlCmd.Parameters.AddWithValue("@CardType", CardType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@OpenReadCardForm", OpenReadCardForm).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ShowKnowWayFormAfterSaveFactor", ShowKnowWayFormAfterSaveFactor).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@SaveKnowWayFor", SaveKnowWayFor).SqlDbType = SqlDbType.Int;
            // DBNull.Value sends SQL NULL for a missing StartDate. A plain null Value would leave
            // the parameter without a value, so the procedure would fall back to its default or
            // report the parameter as missing.
            if (StartDate == null)
                SqlCmd.Parameters.AddWithValue("@StartDate", DBNull.Value).SqlDbType = SqlDbType.DateTime;
            else
                SqlCmd.Parameters.AddWithValue("@StartDate", StartDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@UserId", DataAccess.Parameters.UserId).SqlDbType = SqlDbType.BigInt;

            // The output parameter is added last, after @UserId, and follows the same inferred-Int
            // pattern as the other save methods.
            SqlCmd.Parameters.AddWithValue("@Res", 0).Direction = ParameterDirection.Output;

            // Convert.ToInt32 parses the text form of @Res, so an output of 12 travels as "12" and
            // comes back as the int 12.
            if (Execute()) return Convert.ToInt32(SqlCmd.Parameters["@Res"].Value.ToString());
            return 0;
        }
        /// <summary>
        /// Takes no parameters and returns whatever rows the procedure selects.
        /// </summary>
        public DataTable Pr_Select_CC_Settings()
        {
            Command_SP("Pr_Select_CC_Settings");
            return FillMethod();
        }
        public DataTable Pr_Select_KnowWaySettings()
        {
            Command_SP("Pr_Select_KnowWaySettings");
            return FillMethod();
        }
        public string Pr_Ins_KnowWaySettings(string UserId, int ShowKnowWayFormAfterSaveFactor, int SaveKnowWayFor)
        {
            Command_SP("Pr_Ins_KnowWaySettings");
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ShowKnowWayFormAfterSaveFactor", ShowKnowWayFormAfterSaveFactor).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@SaveKnowWayFor", SaveKnowWayFor).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
            if (Execute()) return SqlCmd.Parameters["@ResId"].Value.ToString();
            return "0";
        }
        /// <summary>
        /// Both dates are always sent and must fit the SQL datetime range; RefText is an NVarChar
        /// filter.
        /// </summary>
        public DataTable Pr_Select_CC_ConvertGrants(DateTime FromDate, DateTime ToDate, string RefText)
        {
            Command_SP("Pr_Select_CC_ConvertGrants");
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@RefText", RefText).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }
        /// <summary>
        /// Both dates are always sent; PersonName and ProductName go out as NVarChar filters.
        /// </summary>
        public DataTable Pr_Select_CC_ProductGiftToPersons(DateTime FromDate, DateTime ToDate, string PersonName, string ProductName)
        {
            Command_SP("Pr_Select_CC_ProductGiftToPersons");
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@PersonName", PersonName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductName", ProductName).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }
        /// <summary>
        /// Unlike the other save methods in this region, it reads no output id and returns only
        /// Execute's flag. The user id comes from the UserId argument, and SubCostId goes out as
        /// BigInt, so it must be numeric.
        /// </summary>
        public bool Pr_InsUp_CC_ProductGiftToPerson(string Id, string PersonId, string ProductId, string Grant, string UserId, string SubCostId)
        {
            Command_SP("Pr_InsUp_CC_ProductGiftToPerson");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Grant", Grant).SqlDbType = SqlDbType.Float;
            
            SqlCmd.Parameters.AddWithValue("@SubCostId", SubCostId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        /// <summary>
        /// Deletes one gift-to-person row by Id, passing the current static UserId.
        /// </summary>
        public bool Pr_Delete_CC_ProductGiftToPerson(string Id)
        {
            Command_SP("Pr_Delete_CC_ProductGiftToPerson");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", DataAccess.Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        /// <summary>
        /// GroupId must be a numeric string because it is sent as BigInt.
        /// </summary>
        public DataTable Pr_Select_Persons_ByGroupId(string GroupId)
        {
            Command_SP("Pr_Select_Persons_ByGroupId");
            SqlCmd.Parameters.AddWithValue("@GroupId", GroupId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }

        /// <summary>
        /// Strips commas from DiscountAmount before it is sent as BigInt, so "1,250,000" goes out
        /// as 1250000; DiscountPrecent gets no such stripping. A null DiscountAmount throws
        /// NullReferenceException at Replace before the procedure is called.
        /// </summary>
        public bool Pr_Save_PersonDiscount_ByGroup(string PersonGroupId, string DiscountPrecent, string DiscountAmount)
        {
            Command_SP("Pr_Save_PersonDiscount_ByGroup");
            SqlCmd.Parameters.AddWithValue("@PersonGroupId", PersonGroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@DiscountPrecent", DiscountPrecent).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@DiscountAmount", DiscountAmount.Replace(",", "")).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", DataAccess.Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
        public bool Pr_Ins_UserLog(string RefId, string PartId, string OperationId, string Comment, string UserId)
        {
            Command_SP("Pr_Ins_UserLog");
            // The log time is taken from DateTime.Now on this machine, so it follows the client
            // clock rather than the database server's.
            SqlCmd.Parameters.AddWithValue("@Date", DateTime.Now).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@RefId", RefId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            // @Username is always sent as an empty string; the caller supplies only the numeric
            // UserId.
            SqlCmd.Parameters.AddWithValue("@Username", "").SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PartId", PartId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@OperationId", OperationId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            return Execute();
        }
        /// <summary>
        /// Sends SystemId and the argument's UserId, both as BigInt, and returns Execute's flag.
        /// </summary>
        public bool Pr_InActiveSystem_BySystemId(string SystemId, string UserId)
        {
            Command_SP("Pr_InActiveSystem_BySystemId");
            SqlCmd.Parameters.AddWithValue("@SystemId", SystemId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }
  
        #endregion


        #region Bosta
        /// <summary>
        /// Reads Box bill items for a time span with a Shift flag, a user and a user group.
        /// RunScript_Type is first forced to 0 and raised to 9 only when OpenFormsForFoodCourt is
        /// set, so a value left by an earlier caller cannot carry over. It is set before
        /// Command_SP, so it is in force while the command is prepared and filled.
        /// </summary>
        public DataTable Pr_Select_Box_BillanItems(bool Shift, DateTime StartDateTime, DateTime EndDateTime, string UserId, string GroupId)
        {
            DataAccess.Parameters.RunScript_Type = 0;
            if (DataAccess.Parameters.OpenFormsForFoodCourt) DataAccess.Parameters.RunScript_Type = 9;
            Command_SP("Pr_Select_Box_BillanItems");
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            // The GroupId argument is sent as @UserGroupId, and every Bosta reader below uses the
            // same mapping.
            SqlCmd.Parameters.AddWithValue("@UserGroupId", GroupId).SqlDbType = SqlDbType.BigInt;


            // The rows are held in dt so that RunScript_Type can be reset after the fill and
            // before the method returns.
            var dt = FillMethod();
            // Putting RunScript_Type back to 0 means later calls that never set it see 0 rather
            // than a 9 left over from this report.
            DataAccess.Parameters.RunScript_Type = 0;
            return dt;
        }
        public DataTable Pr_Select_Bank_BillanItems(bool Shift, DateTime StartDateTime, DateTime EndDateTime, string UserId, string GroupId, bool Deposit)
        {
            DataAccess.Parameters.RunScript_Type = 0;
            if (DataAccess.Parameters.OpenFormsForFoodCourt) DataAccess.Parameters.RunScript_Type = 9;
            Command_SP("Pr_Select_Bank_BillanItems");
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserGroupId", GroupId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Deposit", Deposit).SqlDbType = SqlDbType.Bit;

            var dt = FillMethod();
            DataAccess.Parameters.RunScript_Type = 0;
            return dt;
        }
        /// <summary>
        /// Cheque variant with the same parameters and the same RunScript_Type set-and-reset around
        /// FillMethod.
        /// </summary>
        public DataTable Pr_Select_Cheque_BillanItems(bool Shift, DateTime StartDateTime, DateTime EndDateTime, string UserId, string GroupId)
        {
            DataAccess.Parameters.RunScript_Type = 0;
            if (DataAccess.Parameters.OpenFormsForFoodCourt) DataAccess.Parameters.RunScript_Type = 9;
            Command_SP("Pr_Select_Cheque_BillanItems");
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserGroupId", GroupId).SqlDbType = SqlDbType.BigInt;


            var dt = FillMethod();
            DataAccess.Parameters.RunScript_Type = 0;
            return dt;
        }
        /// <summary>
        /// Coupon variant with the same parameters; RunScript_Type is again set to 0 or 9 first and
        /// reset to 0 after the fill.
        /// </summary>
        public DataTable Pr_Select_Coupon_BillanItems(bool Shift, DateTime StartDateTime, DateTime EndDateTime, string UserId, string GroupId)
        {
            DataAccess.Parameters.RunScript_Type = 0;
            if (DataAccess.Parameters.OpenFormsForFoodCourt) DataAccess.Parameters.RunScript_Type = 9;
            Command_SP("Pr_Select_Coupon_BillanItems");
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserGroupId", GroupId).SqlDbType = SqlDbType.BigInt;


            var dt = FillMethod();
            DataAccess.Parameters.RunScript_Type = 0;
            return dt;
        }
        /// <summary>
        /// CustomerClub variant of the same flow and parameter set.
        /// </summary>
        public DataTable Pr_Select_CustomerClub_BillanItems(bool Shift, DateTime StartDateTime, DateTime EndDateTime, string UserId, string GroupId)
        {
            DataAccess.Parameters.RunScript_Type = 0;
            if (DataAccess.Parameters.OpenFormsForFoodCourt) DataAccess.Parameters.RunScript_Type = 9;
            Command_SP("Pr_Select_CustomerClub_BillanItems");
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserGroupId", GroupId).SqlDbType = SqlDbType.BigInt;


            var dt = FillMethod();
            DataAccess.Parameters.RunScript_Type = 0;
            return dt;
        }
        /// <summary>
        /// PersonAcc variant of the same flow and parameter set.
        /// </summary>
        public DataTable Pr_Select_PersonAcc_BillanItems(bool Shift, DateTime StartDateTime, DateTime EndDateTime, string UserId, string GroupId)
        {
            DataAccess.Parameters.RunScript_Type = 0;
            if (DataAccess.Parameters.OpenFormsForFoodCourt) DataAccess.Parameters.RunScript_Type = 9;
            Command_SP("Pr_Select_PersonAcc_BillanItems");
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserGroupId", GroupId).SqlDbType = SqlDbType.BigInt;


            var dt = FillMethod();
            DataAccess.Parameters.RunScript_Type = 0;
            return dt;
        }
        /// <summary>
        /// Driver variant of the same flow and parameter set.
        /// </summary>
        public DataTable Pr_Select_Driver_BillanItems(bool Shift, DateTime StartDateTime, DateTime EndDateTime, string UserId, string GroupId)
        {
            DataAccess.Parameters.RunScript_Type = 0;
            if (DataAccess.Parameters.OpenFormsForFoodCourt) DataAccess.Parameters.RunScript_Type = 9;
            Command_SP("Pr_Select_Driver_BillanItems");
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserGroupId", GroupId).SqlDbType = SqlDbType.BigInt;


            var dt = FillMethod();
            DataAccess.Parameters.RunScript_Type = 0;
            return dt;
        }
        /// <summary>
        /// Other variant, the last of the seven Bosta readers. Because each one repeats the shared
        /// parameter set and the RunScript_Type handling, a change to that pattern has to be made
        /// in all seven.
        /// </summary>
        public DataTable Pr_Select_Other_BillanItems(bool Shift, DateTime StartDateTime, DateTime EndDateTime, string UserId, string GroupId)
        {
            DataAccess.Parameters.RunScript_Type = 0;
            if (DataAccess.Parameters.OpenFormsForFoodCourt) DataAccess.Parameters.RunScript_Type = 9;
            Command_SP("Pr_Select_Other_BillanItems");
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@StartDateTime", StartDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@EndDateTime", EndDateTime).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserGroupId", GroupId).SqlDbType = SqlDbType.BigInt;


            var dt = FillMethod();
            DataAccess.Parameters.RunScript_Type = 0;
            return dt;
        }
        #endregion
    }
}
