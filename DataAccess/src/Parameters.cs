using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System;
namespace DataAccess
{
    /// <summary>
    /// App-wide static state. Every database and user setting here is global and shared by all
    /// threads and forms.
    /// </summary>
    public class Parameters
    {
        public Parameters() { }
        public static int ThemeIndex = 0;
        #region Setting Items
        /// <summary>
        /// Settings objects start as null and must be loaded before use. Connection builders
        /// dereference several of them, such as DP_MainDataBase and the scale settings.
        /// </summary>
        public static DataProviders.DP_TotalSettingItems DP_TotalSettingItem = null;
        public static DataProviders.DP_TempFactorSettingItems DP_TempFactorSettingItem = null;
        public static DataProviders.DP_OrderSetting_Items DP_OrderSetting_Item = null;
        public static DataProviders.DP_MifareSettingItems DP_MifareSettingItem = null;
        public static DataProviders.ManageFactorDriver_Settings ManageFactorDriver_Setting = null;
        public static DataProviders.KioskFactorSettings KioskFactorSetting = null;
        public static DataProviders.DP_PurchaseFactorSetting_Items DP_PurchaseFactorSetting = null;
        #endregion Setting Items
        #region Default_Info
        public static string Default_PersonId1 = "1000";
        public static string Default_PersonFullName1 = "فروش نقدی";
        public static string Default_PersonId2 = "1001";
        public static string Default_PersonFullName2 = "حساب مشتری";
        #endregion Default_Info
        public static string MoneyUnit1 = " ریال ";
        public static string MoneyUnit2 = " تومان ";
        public static string MoneyUnit3 = " افغانی ";
        public static bool Person_AutoNumber = false;
        public static bool MoneyTransfer_Print = false;
        public static int SellFactorFormType = 0;
        public static bool For_Mr_TorreTec = false;
        public static bool PrintMainFactor = true;
        public static string ThisSystemCode = "";
        public static string Login_SystemId = "0";
        public static string Login_System_DefaultPrinter = "";
        public static string System_Server_Serial = "";
        public static string System_Server_Serial_Items = "";
        public static string DatabaseVersion = "";
        #region CallerIdInfo
        public static EnumsData.CallerIdTypes CallerIdType = EnumsData.CallerIdTypes.Old;
        public static string CallerIdPort = "";
        public static string CallerIdVoiceFolder = "Records";
        public static int CallerId_ShowCallType = 0;
        public static string CallerId_RegisterCustomerForm = "0";
        public static bool CallerIdState = false;
        #endregion CallerIdInfo
        #region Printers
        public static DataTable dtFactorPrinters = null;
        #endregion Printers
        #region AndroidInfo
        public static bool OpenKioskForms = false;
        public static bool PrintFromAndroid = false;
        public static bool PrintFromKiosk = false;
        public static bool PrintFromThread = false;
        #endregion AndroidInfo
        public static DataTable dtFormolBarcodes = null;
        public static DataTable dtPoems = null;
        public static DataTable dtPrinterPlaces = null;
        public static bool Admin = true;
        public static string UserId = "0";
        public static string UserName = "مدیر سیستم";
        public static bool IsSupportteam = false;
        #region Bradeto
        public static string UserBoxId = "0";
        public static string UserBoxName = "صندوق مرکزی";
        public static bool User_AllowChangeOnlineScaleFacors = false;
        public static string UserStorageId = "0";
        public static string UserStorageName = "";
        public static string Main_StorageId = "0";
        public static string Main_StorageName = "";
        public static string UserId_ForMainMenu = "0";
        #endregion Bradeto
        public static string SMSTemplates_Separator = "#";
        public static DataProviders.DP_SettingOptions DP_Settings = null;
        public static DataProviders.DP_StoreSettingItems DP_StoreSettings = null;
        public static DataProviders.DP_FactorAmount_RoundSetting DP_FactorAmount_RoundSetting = null;
        public static DataProviders.DP_SellFactorAmountSetting DP_AmountSettings = null;
        public static DataProviders.DP_CompanyItems DP_CompanyInfo = null;
        public static DataProviders.DP_FactorSettingsItem DP_FactorSettings = null;
        public static DataProviders.DP_PosSettingItems DP_PosSetting = null;
        public static DataProviders.DP_MainDataBaseItems DP_MainDataBase = null;
        public static DataProviders.DP_MahakScaleSettingItems DP_MahakScale = null;
        public static List<DataProviders.DP_MenuItemColors> lstMenuColors = null;
        #region Kish
        public static DataProviders.DP_CC_Settings_Items DP_CC_Settings_Item = null;
        #endregion Kish
        public static DataProviders.KnowWaySetting_Items KnowWaySetting_Item=null;
        public static DataProviders.AutoSavePersonInfoSettingItems AutoSavePersonInfoSetting = null;
        public static DataProviders.AccSoftSetting_Items AccSoftSetting = null;
        public static string AutoOpenUserId = "0";
        public static Enumes.AutoOpenForms AutoOpenForm = Enumes.AutoOpenForms.None;
        public static DataProviders.DP_OnlineScaleSettingItems DP_DibalScale = null;
        public static DataProviders.DP_OnlineScaleSettingItems DP_SadrScale = null;
        public static DataProviders.DP_OnlineScaleSettingItems DP_KarinScale = null;
        public static DataProviders.DP_OnlineScaleSettingItems DP_RadinScale = null;
        public static DataProviders.DP_OnlineScaleSettingItems DP_DibalNewScale = null;
        public static DataProviders.DP_OnlineScaleSettingItems DP_SabaScale = null;
        public static DataProviders.DP_OtherDatabaseInfo OtherDatabaseInfo = null;
        public static DataProviders.DP_OtherDatabaseInfo FoodCourt_Groups_DatabaseInfo = null;
        public static DataProviders.DP_CRMSettingItems CRMDatabaseInfo = null;
        public static DataProviders.DP_InfoWebServiceSMS DP_InfoWebService = null;
        public static DataProviders.DP_Line DP_Line = null;
        public static Enumes.ProgramTypes ProgramType = Enumes.ProgramTypes.None;
        /// <summary>
        /// Keys run from 1 to 9. Looking up any other key throws KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<int, Color> ColorDetails = new Dictionary<int, Color>
        {
            {1, Color.FromArgb(88, 175, 255)},
            {2, Color.FromArgb(176, 48, 255)},
            {3, Color.FromArgb(240, 53, 120)},
            {4, Color.FromArgb(212, 12, 24)},
            {5, Color.FromArgb(255, 135, 48)},
            {6, Color.FromArgb(253, 197, 52)},
            {7, Color.FromArgb(168, 214, 39)},
            {8, Color.FromArgb(58, 167, 20)},
            {9, Color.FromArgb(138, 93, 26)}
        };
        #region FoodCourt_Items
        public static DataProviders.DP_CustomerDisplaySetting DP_CustomerDisplay = null;
        public static DataProviders.DP_BranchSetting_Items DP_BranchSetting = null;
        public static DataProviders.Dp_PackgingInfo Dp_PackgingInfo = null;
        #endregion FoodCourt_Items
        #region Accounting
        /// <summary>
        /// Evaluated once when the class is first used, so the shift bounds stay on that day if the
        /// app keeps running past midnight.
        /// </summary>
        public static DateTime Shift_StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
        public static DateTime Shift_EndTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 0);
        public static DateTime CloseAccountingDoc_ToDate = DateTime.Now;
        #endregion Accounting
        #region Database_Info
        // 0 = Default / 1 = Scale 1 / 2 = Main_DB / 4 = Scale 2 / 6 = Scale 3
        // 7 = Default / 8 = Other / 9 = FoodCourt Groups / 10 = FoodCourt Main
        public static int RunScript_Type = 0;
        public static string Selected_BoothNumber = "0";
        public static bool IsServer_Orginal = true;
        public static bool IsServer = true;
        /// <summary>
        /// The *_Orginal fields keep the starting values so DataBaseName, ServerIp and
        /// SqlInstanceName can be changed and later restored.
        /// </summary>
        public static string DataBaseName_Orginal = "BradetoDb";
        public static string DataBaseName = "BradetoDb";
        public static string DataBaseNameBranch = "";
        public static string ServerIp_Orginal = "(local)";
        public static string ServerIp = "(local)";
        public static string SqlInstanceName = "Bradeto";
        public static string SqlInstanceName_Orginal = "Bradeto";
        public static string DataBaseUserName = "sa";
        public static string DataBasePassword = "<database-password>";
        #endregion Database_Info
        public static string TinyServerIP = "0";
        public static string ReportFilesForlder = ".rpt";
        public static bool ShowBradetoKeyboard = false;
        #region Support Properties
        public static bool CloseApp = false;
        public static string CloseAppMessage = "";
        public static string SupportMessage = "";
        public static long SupportRemainDayCount = 365;
        public static string Support_DiscountCode = "";
        public static string Support_DiscountDesc = "";
        public static string Support_URL = "";
        public static string Support_LastVersion = "";
        public static string Support_ChangeLog = "";
        public static string Support_ServerDateTime = "";
        #endregion Support Properties
        public static string SupportTeamMessage = "لطفا با گروه پشتیبانی تماس بگیرید ...";
        public static string ReTryMessage = "\r\nلطفا مجددا تلاش کنید ...";
        public static string DeleteQuestionMessage = "آیا برای حذف رکورد موردنظر مطمئن هستید؟";
        public static string DeleteErrorMessage = "حذف رکورد موردنظر با خطا مواجه شد!";
        public static string SelectListErrorMessage = "خواندن لیست اطلاعات با خطا مواجه شد.";
        public static string Delete_Question_Message = "آیا برای حذف رکورد مورد نظر مطمئن هستید؟";
        public static string Delete_Error_Message = "حذف رکورد مورد نظر با خطا مواجه شد.";
        public static string Pack_Items_Error_Message = "بخش موردنظر در نسخه شما وجود ندارد.\r\nبرای استفاده از این بخش باید نسخه خود را ارتقا دهید.";
        public static string ActiveBranch = "";
        public static string ActiveAccYear = "";
        public static string AccYear_StartDate = "1397/01/01";
        /// <summary>
        /// Built once when the class is initialized, while ActiveAccYear is still empty, so a year
        /// set later does not appear in this text.
        /// </summary>
        public static string Error_AccYear_Save_Question = "شما در سال مالی " + ActiveAccYear + " هستید.\r\nآیا برای ثبت اطلاعات مطمئن هستید؟";
        public static string Error_AccYear_Delete_Question = "شما در سال مالی " + ActiveAccYear + " هستید.\r\nآیا برای حذف اطلاعات مطمئن هستید؟";
        public static string Storage_NotifyMessage = "یادآور : موجودی کالای زیر به حد سفارش رسیده است.";
        /// <summary>
        /// Format placeholders: {0} is the requested quantity, {1} is the product and {2} is the
        /// available stock.
        /// </summary>
        public static string Storage_ZiroRemainMessage = "شما قصد دارید تعداد : {0} از کالا ({1}) انتخاب کنید." +
                                                     "\r\nاما در انبار فقط تعداد {2} موجود می باشد." +
                                                     "\r\nآیا ادامه می دهید؟";

        /// <summary>
        /// Set by Execute when a command fails. It is never cleared here, so an older message can
        /// remain after a later success.
        /// </summary>
        public static string ErrorMessage_Ocuured = "";
        public static string ErrorMessage_GetData = "دریافت اطلاعات با خطا مواجه شد.";
        public static string ErrorMessage_InsData = "ذخیره اطلاعات با خطا مواجه شد.";

        public static bool OpenFormsForFoodCourt = false;
        /// <summary>
        /// -1 means no scale has been selected.
        /// </summary>
        public static int ScaleType = -1;
        public static bool ConnectedToScale = false;
    }
}
