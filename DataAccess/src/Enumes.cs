namespace DataAccess
{
    /// <summary>
    /// Container for the enumerations shared across the app.
    /// </summary>
    public class Enumes
    {
        public enum ActionEnums
        {
            New = 0,
            Edit = 1,
            Delete = 2,
            Login = 3,
            Logout = 4,
            SellFactorSMS = 5
        }

        public enum AutoOpenForms
        {
            None = 0,
            KioskFactor = 1,
            QuickPayment = 2
        }

        public enum ColorTable
        {
            Customers,
            Check,
            ReceivedDocument,
            PaymentDocument,
            Person2Report,
            Products,
            MoneyTransfers,
            SimpleCustomerList,
            SimpleProdductList,
            Members,
            Project,
            Task
        }

        public enum FormType
        {
            FactorListForm_CustomerListForm,
            PersonGrantListForm,
            DoneLotteryForm,
            CouponItemListForm,
            AddEditOffer
        }

        /// <summary>
        /// Values are grouped by tens: 1 covers sales, and 11 to 15 cover the SMS sections.
        /// </summary>
        public enum PartEnums
        {
            SellFactor = 1,
            SMS_Manage = 11,
            SMS_Posts = 12,
            SMS_OtherTools = 13,
            SMS_Receipts = 14,
            SMS_ManagerProject = 15
        }

        public enum ProgramTypes
        {
            None,
            OnlySMSCenter,
            WithServices,
            WithWorkShop,
            WithBradeto,
            WithCRM
        }

        /// <summary>
        /// The numeric values are part of the contract. -1 marks a message that was not found, as
        /// opposed to an Unknown state.
        /// </summary>
        public enum SMS_States
        {
            SMSNotFound = -1,
            Unknown = 0,
            Sended = 1,
            ErrorInSend = 2,
            WaitForDelivery = 3,
            DeliverToMobile = 4,
            NotDeliverToMobile = 5,
            DeliverToOperator = 6,
            NotDeliverToOperator = 7,
            BlackList = 8
        }

        /// <summary>
        /// Sub-part codes sit in hundreds under the matching part range. Keep the existing numbers,
        /// because they are compared numerically.
        /// </summary>
        public enum SubPartEnums
        {
            SendSMS_SellFactor = 100,
            SMS_SampleText = 110,
            SMS_Signature = 111,
            SMS_TelBook = 112,
            SMS_Users = 113,
            SMS_Birthday = 114,
            SMS_ConnectWebService = 115,
            SMS_SenderProject = 116,
            SMS_SendSMS = 120,
            SMS_ServiceSetting = 130,
            SMS_Receipts = 140,
            SMS_Manager_ErrorLog = 150,
            SMS_SetType = 151,
            SMS_WecytaBex = 152
        }

        /// <summary>
        /// Members have no explicit values, so inserting one in the middle shifts the numbers of
        /// every later member.
        /// </summary>
        public enum TableName
        {
            SMS_Texts,
            SMS_TelBook,
            SMS_PostDocs,
            SMS_PostDocItems,
            Users_SMS,
            SMS_ServicesSetting,
            SMS_BirthdaySetting,
            SMS_ConnectWecytaBexs,
            SMS_ReceiveMessgae,
            TypeSettings,
            SMS_InfoWebService,
            UserAccess,
            Lines,
            SMS_SendQueue,
            SMS_Sents
        }
    }
}
