namespace Customer_DataAccess
{
    /// <summary>
    /// Process-wide mutable settings. Every DataBase instance reads these statics, so changing
    /// RunScript_Type or UserId affects all later calls on every thread.
    /// </summary>
    public class Parameters
    {
        /// <summary>
        /// Written into every error-log entry by DataBase; these defaults apply until something
        /// else assigns them.
        /// </summary>
        public static string UserId = "1";
        public static string UserType = "0";
        public static string UserName = "مدیر سیستم", UserPassword = "";
        public static string UserSectionId = "";
        public static string UserPoliceUsers = "";

        /// <summary>
        /// Chooses the connection string in Command_Text and Command_SP: 0 main, 1 employee, 2 CRM.
        /// </summary>
        public static int RunScript_Type = 0;

        //کلید امنیتی وب سرویس
        public static string WebService_ApiKey = "<WEBSERVICE_API_KEY>";
        public static string Moadian_Apikey = "<MOADIAN_API_KEY>";
        public static string AndroidApp_ApiKey = "<ANDROID_APP_API_KEY>";

        public static bool IsServer = true;
        /// <summary>
        /// Included in Connect() error logs only. The actual connection comes from the config file,
        /// so changing this does not redirect queries.
        /// </summary>
        public static string SqlInstanceName = "DBSERVER\\SQLINSTANCE2022";

        public static string DataBaseUserName = "sa";
        public static string DataBasePassword = "<DB_PASSWORD>";
        public static string DataBaseName = "BradetoCustomers";
        public static string Employee_DataBaseName = "BradetoEmployee";
        public static string Employee_SqlInstanceName = "192.168.110.1";
        public static string Employee_DataBaseUserName = "sa";
        public static string Employee_DataBasePassword = "<EMPLOYEE_DB_PASSWORD>";


        public static string CRM_DataBaseName = "CRMDB";
        public static string CRM_SqlInstanceName = "(local)";
        public static string CRM_DataBaseUserName = "sa";
        public static string CRM_DataBasePassword = "<CRM_DB_PASSWORD>";


        public static string Image_DataBaseName = "Images_Bank";
        public static string Image_SqlInstanceName = "(local)";
        public static string Image_DataBaseUserName = "sa";
        public static string Image_DataBasePassword = "<IMAGE_DB_PASSWORD>";






        /// <summary>
        /// User-facing Persian titles and messages shown for save, list, image and delete results.
        /// </summary>
        public static string SaveError_Title = "ثبت اطلاعات";
        public static string SaveError_Message = "ثبت اطلاعات با خطا مواجه شد!";
        public static string SelectListError_Title = "نمایش اطلاعات";
        public static string SelectListError_Title2 = "هشدار";
        public static string SelectListErrorMessage = "خواندن لیست اطلاعات با خطا مواجه شد.";
        public static string SelectPicErrorMessage = "فرمت تصویر انتخاب شده صحیح نمی باشد.\r\nفرمت صحیح : png - jpg";
        public static string SelectPicErrorMessage2 = "حجم تصویر انتخاب شده بیش از حد مجاز می باشد\r\nحجم مجاز : 1 مگابایت";
        public static string SelectPicErrorMessage3 = "بازیابی عکس با خطا مواجه شد ";
        public static string SelectPicErrorMessage4 = "لطفا یکی از موارد را انتخاب کنید ";
        public static string SelectPicErrorMessage5 = "ثبت اطلاعات با موفقیت انجام شد ";



        public static string Delete_Error_Title = "حذف اطلاعات";
        public static string Delete_Question_Message = "آیا برای حذف رکورد مورد نظر مطمئن هستید؟";
        public static string Delete_Error_Message = "حذف رکورد مورد نظر با خطا مواجه شد.";

        /// <summary>
        /// Separator used for joined list values.
        /// </summary>
        public static string Separator = ",";

        public static string SMS_Username = "";
        public static string SMS_Password = "";
        public static string SMS_Line = "";
    }
}
