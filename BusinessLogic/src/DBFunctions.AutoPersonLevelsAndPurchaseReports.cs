/*
 * Wraps stored procedures for auto person levels and their scores, item images, back and purchase
 * factor reports, factor tables, menu items, printers, production analysis, account SMS and person
 * bank accounts. Most methods follow one order: Command_SP names the procedure, parameters are
 * added to the shared SqlCmd with an explicit SqlDbType, and then FillMethod returns a DataTable
 * or Execute returns a bool. String-returning methods read an @Res output after a successful
 * Execute, or return "0". Two methods build their own SqlConnection and SqlCommand instead. On
 * exception they log through Application_Log and return null or false.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DataAccess;
using LorveVik;
using System.Data.SqlTypes;

namespace BusinessLogic
{
    public partial class DBFunctions : DataBase
    {
        /// <summary>
        /// Reads the rows of one auto person level through FillMethod. The string Id is sent as
        /// BigInt, so it must hold a whole number; the conversion happens when the command runs.
        /// </summary>
        public DataTable Pr_Select_AutoPersonLevel(string Id)
        {
            Command_SP("Pr_Select_AutoPersonLevel");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }


        /// <summary>
        /// Sets the status of one auto person level. The int Status is widened to BigInt for the
        /// procedure, and the bool from Execute is returned unchanged.
        /// </summary>
        public bool Pr_Up_AutoPersonLevelStatus(string IdAutoPersonLevel, int Status)

        {

            Command_SP("Pr_Up_AutoPersonLevelStatus");

            SqlCmd.Parameters.AddWithValue("@Id", IdAutoPersonLevel).SqlDbType = SqlDbType.BigInt;

            SqlCmd.Parameters.AddWithValue("@Status", Status).SqlDbType = SqlDbType.BigInt;

            return Execute();

        }


        /// <summary>
        /// Lists score rows by the owning level's id. Delete below takes the score row's own Id
        /// instead.
        /// </summary>
        public DataTable Pr_Select_AutoPersonLevel_Score(string AutoPersonLevel_Id)
        {
            Command_SP("Pr_Select_AutoPersonLevel_Score");
            SqlCmd.Parameters.AddWithValue("@AutoPersonLevel_Id", AutoPersonLevel_Id).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }


        /// <summary>
        /// Deletes one score row by its own Id, not by the level id that
        /// Pr_Select_AutoPersonLevel_Score filters on.
        /// </summary>
        public bool Pr_Delete_AutoPersonLevel_Score(string Id)
        {
            Command_SP("Pr_Delete_AutoPersonLevel_Score");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        /// <summary>
        /// Same shape as the score delete, but calls the formula procedure; only the row id is
        /// sent.
        /// </summary>
        public bool Pr_Delete_AutoPersonLevel_Formul(string Id)
        {

            Command_SP("Pr_Delete_AutoPersonLevel_Formul");

            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }

        /// <summary>
        /// Unlike the score and formula deletes, this also sends Parameters.UserId, so the caller
        /// doesn't pass a user.
        /// </summary>
        public bool Pr_Delete_AutoPersonLevel(string Id)
        {
            Command_SP("Pr_Delete_AutoPersonLevel");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        public DataTable Pr_Calculate_AutoPersonLevel_Result(string AutoPersonLevel_Id)
        {
            Command_SP("Pr_Calculate_AutoPersonLevel_Result");
            // The argument AutoPersonLevel_Id is sent as @AutoPersonLevelId, without the
            // underscore.
            SqlCmd.Parameters.AddWithValue("@AutoPersonLevelId", AutoPersonLevel_Id).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }


        public DataTable Pr_Select_RecivePicture(string ProductId)
        {
            Command_SP("Pr_Select_RecivePicture");
            // ProductId goes as NVarChar here, while several other methods in this class send
            // product ids as BigInt.
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.NVarChar;
            return FillMethod();
        }

        public string Pr_Select_CheckFilName_MeniItemImages(string FileName)
        {
            Command_SP("Pr_Select_CheckFilName_MeniItemImages");
            SqlCmd.Parameters.AddWithValue("@FileName", FileName).SqlDbType = SqlDbType.NVarChar;
            // Adding @Res with the value 0 gives it type Int. On success its value after execution
            // is returned as text; for example, 5 becomes "5".
            SqlCmd.Parameters.AddWithValue("@Res", 0).Direction = ParameterDirection.Output;
            // A failed Execute returns "0", which is the same text an output of 0 gives on
            // success.
            if (Execute() == true)
                return SqlCmd.Parameters["@Res"].Value.ToString();
            else
                return "0";
        }


        public string Pr_InsertItemImage_FromRecivePicture(byte[] ImageData, string FileExtention, string FileName, string Code)
        {
            Command_SP("Pr_InsertItemImage_FromRecivePicture");
            // The raw bytes go as SqlDbType.Image together with the extension and file name. Code
            // must parse as a whole number for BigInt.
            SqlCmd.Parameters.AddWithValue("@ImageData", ImageData).SqlDbType = SqlDbType.Image;
            SqlCmd.Parameters.AddWithValue("@FileExtention", FileExtention).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FileName", FileName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Code", Code).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Res", 0).Direction = ParameterDirection.Output;

            // @Res is read only after Execute returns true; otherwise the method returns "0".
            if (Execute() == true)
                return SqlCmd.Parameters["@Res"].Value.ToString();
            else
                return "0";
        }

        public DataSet Pr_CheckAndSelect_BackPurchaseFactor_ForSendToCentral(string FactorId, string FactorType, ref string ResId)
        {
            // ResId is reset first, so the caller sees "0" whenever the output read isn't reached.
            ResId = "0";
            SqlConnection Con = new SqlConnection(CreateConnectionString());
            SqlCommand _SqlCommand = new SqlCommand();
            try
            {
                _SqlCommand.Connection = Con;
                _SqlCommand.CommandType = CommandType.StoredProcedure;
                _SqlCommand.CommandText = "Pr_CheckAndSelect_BackPurchaseFactor_ForSendToCentral";
                _SqlCommand.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
                _SqlCommand.Parameters.AddWithValue("@FactorType", FactorType).SqlDbType = SqlDbType.NVarChar;
                _SqlCommand.Parameters.AddWithValue("@ResId", 0).Direction = ParameterDirection.Output;
                DataSet _DataSet = new DataSet();
                SqlDataAdapter _SqlDataAdapter = new SqlDataAdapter();
                _SqlDataAdapter.SelectCommand = _SqlCommand;
                // Fill opens the closed connection itself and closes it again, so no Con.Open call
                // is needed. Each result set becomes one table in _DataSet.
                _SqlDataAdapter.Fill(_DataSet);
                // The output is read after Fill because output parameter values are set only once
                // the results have been consumed.
                ResId = _SqlCommand.Parameters["@ResId"].Value.ToString();
                return _DataSet;
            }
            catch (Exception ex)
            {
                // On any exception ResId stays "0", the message is logged under the procedure
                // name, and the method returns null, so callers must check for null before using
                // the DataSet.
                ResId = "0";
                Application_Log.Write_To_LogFile(ex.Message, "Pr_CheckAndSelect_BackPurchaseFactor_ForSendToCentral", "", "0", "");
                return null;
            }
            finally
            {
                // Close on a connection that Fill has already closed, or that was never opened,
                // has no effect.
                Con.Close();
            }
        }


        public DataTable Pr_Select_BackSellFactors_TotalReport(bool Shift, DateTime FromDate, DateTime ToDate
            , string FactorNamber, string UserName
            , string PersonGroupName, string PersonNumber, string PersonName, string PersonMobile, string PersonPhone, string PersonAddress, string FactorComment
            , string ProductGroupName, string ProductId, string ProductName, string ProductUnit, string Barcode, string StorageName, string ItemComment
            , string UserId, string PersonId, string ProductIds, string StorageId)
        {
            // Passes the 23 report filters one to one. Text filters go as NVarChar, while UserId,
            // PersonId and StorageId must parse as whole numbers for BigInt. ProductId and
            // ProductIds are both sent as text.
            Command_SP("Pr_Select_BackSellFactors_TotalReport");
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            // The argument is spelled FactorNamber, but the parameter is @FactorNumber.
            SqlCmd.Parameters.AddWithValue("@FactorNumber", FactorNamber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserName", UserName).SqlDbType = SqlDbType.NVarChar;

            SqlCmd.Parameters.AddWithValue("@PersonGroupName", PersonGroupName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersonNumber", PersonNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersonName", PersonName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersonMobile", PersonMobile).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersonPhone", PersonPhone).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersonAddress", PersonAddress).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FactorComment", FactorComment).SqlDbType = SqlDbType.NVarChar;

            SqlCmd.Parameters.AddWithValue("@ProductGroupName", ProductGroupName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductName", ProductName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductUnit", ProductUnit).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Barcode", Barcode).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@StorageName", StorageName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ItemComment", ItemComment).SqlDbType = SqlDbType.NVarChar;

            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductIds", ProductIds).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@StorageId", StorageId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }


        public DataTable Pr_Select_BackPurchaseFactors(string Number, string PurchaseFactorNumber, string PersonName, string UserName
        , string ProductId, string ProductName, string Comment, DateTime FromDate, DateTime ToDate, bool OpenFoodCurt, string FoodCurtId)
        {
            // When OpenFoodCurt is true, RunScript_Type is set to 9 before Command_SP. When it is
            // false, Command_SP sees whatever value RunScript_Type already held.
            if (OpenFoodCurt == true)
                Parameters.RunScript_Type = 9;
            Command_SP("Pr_Select_BackPurchaseFactors");

            // Number, PurchaseFactorNumber and ProductId go as BigInt here, so unlike the total
            // reports, ProductId must be numeric.
            SqlCmd.Parameters.AddWithValue("@Number", Number).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PurchaseFactorNumber", PurchaseFactorNumber).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PersonName", PersonName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserName", UserName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductName", ProductName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;

            SqlCmd.Parameters.AddWithValue("@OpenFoodCurt", OpenFoodCurt).SqlDbType = SqlDbType.Bit;
            // FoodCurtId is sent whatever OpenFoodCurt holds, so it must still convert to BigInt
            // when the flag is false.
            SqlCmd.Parameters.AddWithValue("@FoodCurtId", FoodCurtId).SqlDbType = SqlDbType.BigInt;
            // The reset runs before FillMethod on both paths, so within this method only
            // Command_SP can observe the 9. After the call, RunScript_Type is always 0.
            Parameters.RunScript_Type = 0;
            return FillMethod();
        }

        public DataTable Pr_Select_PurchaseFactors_TotalReport(bool Shift, DateTime FromDate, DateTime ToDate
            , string FactorNamber, string UserName
            , string PersonGroupName, string PersonNumber, string PersonName, string PersonMobile, string PersonPhone, string PersonAddress, string FactorComment
            , string ProductGroupName, string ProductId, string ProductName, string ProductUnit, string Barcode, string StorageName, string ItemComment
            , string UserId, string PersonId, string ProductIds, string StorageId)
        {
            // Takes the same 23 parameters as Pr_Select_BackSellFactors_TotalReport, with the same
            // names, types and order; only the procedure name differs.
            Command_SP("Pr_Select_PurchaseFactors_TotalReport");
            SqlCmd.Parameters.AddWithValue("@Shift", Shift).SqlDbType = SqlDbType.Bit;
            SqlCmd.Parameters.AddWithValue("@FromDate", FromDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@ToDate", ToDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@FactorNumber", FactorNamber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@UserName", UserName).SqlDbType = SqlDbType.NVarChar;

            SqlCmd.Parameters.AddWithValue("@PersonGroupName", PersonGroupName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersonNumber", PersonNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersonName", PersonName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersonMobile", PersonMobile).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersonPhone", PersonPhone).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@PersonAddress", PersonAddress).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@FactorComment", FactorComment).SqlDbType = SqlDbType.NVarChar;

            SqlCmd.Parameters.AddWithValue("@ProductGroupName", ProductGroupName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductName", ProductName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ProductUnit", ProductUnit).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Barcode", Barcode).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@StorageName", StorageName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@ItemComment", ItemComment).SqlDbType = SqlDbType.NVarChar;

            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductIds", ProductIds).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@StorageId", StorageId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }

        public bool Pr_Change_FactorTable(string FactorId, int TableId, int PeopleOfNumber)
        {
            // Moves a factor to another table. The user comes from Parameters.UserId, and
            // @LogRefId is always the fixed value 1.
            Command_SP("Pr_Change_FactorTable");
            SqlCmd.Parameters.AddWithValue("@FactorId", FactorId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@TableId", TableId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@LogRefId", 1).SqlDbType = SqlDbType.BigInt;
            // PeopleOfNumber goes as Int to a parameter spelled @PepoleCount.
            SqlCmd.Parameters.AddWithValue("@PepoleCount", PeopleOfNumber).SqlDbType = SqlDbType.Int;

            return Execute();
        }

        public bool Pr_InsUp_MenuGropItem_Items(string Id, string MenuGroupItemId, string ProductId, string ProdctName, string KeyIndex, string ColorIndex)
        {
            // Inserts or updates one menu group item.
            Command_SP("Pr_InsUp_MenuGropItem_Items");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@MenuGroupItemId", MenuGroupItemId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProductId", ProductId).SqlDbType = SqlDbType.BigInt;
            // ProdctName is sent as @KeyTitle. KeyIndex and ColorIndex are strings that must parse
            // as whole numbers for BigInt.
            SqlCmd.Parameters.AddWithValue("@KeyTitle", ProdctName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@KeyIndex", KeyIndex).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ColorIndex", ColorIndex).SqlDbType = SqlDbType.BigInt;

            return Execute();
        }

        public string Pr_Del_Printers(string Id)
        {
            // Deletes a printer and returns @Res as text, or "0" when Execute fails.
            Command_SP("Pr_Del_Printers");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Res", 0).Direction = ParameterDirection.Output;
            if (Execute() == true)
                return SqlCmd.Parameters["@Res"].Value.ToString();
            else
                return "0";
        }

        /// <summary>
        /// Runs a procedure that takes no parameters, on a fresh connection. True means
        /// ExecuteNonQuery finished without an exception, not that any row changed.
        /// </summary>
        public bool Pr_Ins_SendFactorScaleOnline_To_Bradeto()
        {
            SqlConnection Con = new SqlConnection(CreateConnectionString());
            SqlCommand _SqlCommand = new SqlCommand();
            try
            {
                _SqlCommand.Connection = Con;
                _SqlCommand.CommandType = CommandType.StoredProcedure;
                _SqlCommand.CommandText = "Pr_Ins_SendFactorScaleOnline_To_Bradeto";
                // ExecuteNonQuery needs an open connection, unlike the adapter Fill used
                // elsewhere, so Open is called here. The finally block closes the connection on
                // both paths.
                Con.Open();
                _SqlCommand.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "Pr_Ins_SendFactorScaleOnline_To_Bradeto", "", "0", "");
                return false;
            }
            finally
            {
                Con.Close();
            }
        }

        public string Pr_InsUp_ProductionAnalysis4(string Id, string ProductId, DateTime SaveDate,string Comment)
        {
            // Inserts or updates a production analysis record. ProductId is sent as @ProducId and
            // the user comes from Parameters.UserId. @Res comes back as text, or "0" on failure.
            Command_SP("Pr_InsUp_ProductionAnalysis4");
            SqlCmd.Parameters.AddWithValue("@Id", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProducId", ProductId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@SaveDate", SaveDate).SqlDbType = SqlDbType.DateTime;
            SqlCmd.Parameters.AddWithValue("@UserId", Parameters.UserId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Comment", Comment).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@Res", 0).Direction = ParameterDirection.Output;
            if (Execute() == true)
                return SqlCmd.Parameters["@Res"].Value.ToString();
            else
                return "0";
        }

        public string Pr_Ins_ProductionAnalysis4_Items(string Id, string ProductId, string Count, string Price, string StorageId)
        {
            Command_SP("Pr_Ins_ProductionAnalysis4_Items");
            // The Id argument is sent as @ProductionAnalysisId rather than @Id.
            SqlCmd.Parameters.AddWithValue("@ProductionAnalysisId", Id).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@ProducId", ProductId).SqlDbType = SqlDbType.BigInt;
            // Count goes as Float and may hold a fraction. Price goes as BigInt, so its string
            // must be a whole number.
            SqlCmd.Parameters.AddWithValue("@Count", Count).SqlDbType = SqlDbType.Float;
            SqlCmd.Parameters.AddWithValue("@Price", Price).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@StorageId", StorageId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Res", 0).Direction = ParameterDirection.Output;

            if (Execute() == true)
                return SqlCmd.Parameters["@Res"].Value.ToString();
            else
                return "0";
        }

        public bool Pr_SendSMS_AfterChangePersonAccount(string PersonId, string RefType, string RefId, string Operation, string Amount, string UserId)
        {
            // Unlike most methods here, the user id is an argument rather than Parameters.UserId.
            // RefType and Operation go as Int and Amount as BigInt.
            Command_SP("Pr_SendSMS_AfterChangePersonAccount");
            SqlCmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@RefType", RefType).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@RefId", RefId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@Operation", Operation).SqlDbType = SqlDbType.Int;
            SqlCmd.Parameters.AddWithValue("@Amount", Amount).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@UserId", UserId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }

        public DataTable Pr_Select_Person_BankAccounts(string PersonId)
        {
            // Lists a person's bank accounts by PersonId.
            Command_SP("Pr_Select_Person_BankAccounts");
            SqlCmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
            return FillMethod();
        }

        /// <summary>
        /// Adds one bank account for a person. The three account texts go as NVarChar and IsDefault
        /// as Bit.
        /// </summary>
        public bool Pr_Ins_Person_BankAccounts(string PersonId ,string BankName ,string CardNumber , string AccountNumber ,bool IsDefault)
        {
            Command_SP("Pr_Ins_Person_BankAccounts");
            SqlCmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
            SqlCmd.Parameters.AddWithValue("@BankName", BankName).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@CardNumber", CardNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@AccountNumber", AccountNumber).SqlDbType = SqlDbType.NVarChar;
            SqlCmd.Parameters.AddWithValue("@IsDefault", IsDefault).SqlDbType = SqlDbType.Bit;
            return Execute();
        }

        /// <summary>
        /// Takes only PersonId and no account id, so the procedure gets no key narrower than the
        /// person.
        /// </summary>
        public bool Pr_Delete_Person_BankAccounts(string PersonId )
        {
            Command_SP("Pr_Delete_Person_BankAccounts");
            SqlCmd.Parameters.AddWithValue("@PersonId", PersonId).SqlDbType = SqlDbType.BigInt;
            return Execute();
        }


    }
}
