using System;

namespace Customer_DataAccess.DataProviders
{
    /// <summary>
    /// Full customer record for editing. DateTime fields default to DateTime.MinValue when not set.
    /// </summary>
    public class DP_CustomerItems
    {
        public string Id { get; set; }
        public string AgentId { get; set; }
        public string FullName { get; set; }
        public string GroupName { get; set; }
        public string ShopName { get; set; }
        public DateTime Birthdate { get; set; }
        public string NationalCode { get; set; }
        public string Phone { get; set; }
        public string Mobile { get; set; }
        public string Address { get; set; }
        public string KnowWay { get; set; }
        public DateTime GarrantyStartDate { get; set; }
        public string PackId { get; set; }
        public string ProgramType { get; set; }
        public string SMS { get; set; }
        public string Analysis { get; set; }
        public string Android { get; set; }
        public string CustomerClub { get; set; }
        public string SystemCount { get; set; }
        public string AndroidCount { get; set; }
        public string SMSType { get; set; }
        public string CityId { get; set; }
        public string Comments { get; set; }
    }

    /// <summary>
    /// Customer pack for saving. Result holds the outcome text returned for the save.
    /// </summary>
    public class DP_PersonPackItems
    {
        public string Id { get; set; }
        public string PersonId { get; set; }
        public string PackId { get; set; }
        public DateTime StartGarranty { get; set; }
        public string SystemType { get; set; }
        public string Price { get; set; }
        public string GroupId { get; set; }
        public string GroupText { get; set; }
        public string ShopName { get; set; }
        public string Phones { get; set; }
        public string CityId { get; set; }
        public string CityText { get; set; }
        public string FullAddress { get; set; }
        public string Comment { get; set; }
        public string UserId { get; set; }
        public string OnlineShopApiUrl { get; set; }

        public string Result { get; set; }
    }

    /// <summary>
    /// Queue entry for an outgoing SMS. ProgramId is a string here but an int in DP_SMSItems, so
    /// converting between the two needs parsing.
    /// </summary>
    public class DP_SendQueueItems
    {
        private string id;
        private bool sendLater;
        private DateTime saveDate;
        private DateTime sendDate;
        private string lineId;
        private string lineNumber;
        private string personType;
        private string personId;
        private string mobile;
        private string sMSText;
        private bool signature;
        private string programId;
        private string userId;
        private string refType;
        private string refId;

        public string Id { get => id; set => id = value; }
        /// <summary>
        /// When true, SendDate holds the scheduled send time rather than the save time.
        /// </summary>
        public bool SendLater { get => sendLater; set => sendLater = value; }
        public DateTime SaveDate { get => saveDate; set => saveDate = value; }
        public DateTime SendDate { get => sendDate; set => sendDate = value; }
        public string LineId { get => lineId; set => lineId = value; }
        public string LineNumber { get => lineNumber; set => lineNumber = value; }
        public string PersonType { get => personType; set => personType = value; }
        public string PersonId { get => personId; set => personId = value; }
        public string Mobile { get => mobile; set => mobile = value; }
        public string SMSText { get => sMSText; set => sMSText = value; }
        public bool Signature { get => signature; set => signature = value; }
        public string ProgramId { get => programId; set => programId = value; }
        public string UserId { get => userId; set => userId = value; }
        public string RefType { get => refType; set => refType = value; }
        public string RefId { get => refId; set => refId = value; }
    }

    /// <summary>
    /// SMS record plus its delivery outcome in State and RetId.
    /// </summary>
    public class DP_SMSItems
    {

        private string id;
        private bool sendLater;
        private DateTime saveDate;
        private DateTime sendDate;
        private string lineId;
        private string lineNumber;
        private string personType;
        private string personId;
        private string mobile;
        private string sMSText;
        private bool signature;
        private int programId;
        private string userId;
        private string refType;
        private string refId;
        public string Id { get => id; set => id = value; }
        public bool SendLater { get => sendLater; set => sendLater = value; }
        public DateTime SaveDate { get => saveDate; set => saveDate = value; }
        public DateTime SendDate { get => sendDate; set => sendDate = value; }
        public string LineId { get => lineId; set => lineId = value; }
        public string LineNumber { get => lineNumber; set => lineNumber = value; }
        public string PersonType { get => personType; set => personType = value; }
        public string PersonId { get => personId; set => personId = value; }
        public string Mobile { get => mobile; set => mobile = value; }
        public string SMSText { get => sMSText; set => sMSText = value; }
        public bool Signature { get => signature; set => signature = value; }
        public int ProgramId { get => programId; set => programId = value; }
        public string UserId { get => userId; set => userId = value; }
        public string RefType { get => refType; set => refType = value; }
        public string RefId { get => refId; set => refId = value; }


        /// <summary>
        /// Holds an Enumes.SMS_States value as an int, where -1 means not found.
        /// </summary>
        public int State { get; set; }
        public string RetId { get; set; }
    }

    /// <summary>
    /// Leave request row from the employee database; dates and duration are display strings.
    /// </summary>
    public class DP_LeaveTimeListItems
    {
        public string Id { get; set; }
        public string EmployeeId { get; set; }
        public string LeaveType { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string Duration { get; set; }
        public string Comment { get; set; }
        public string OkAdminId { get; set; }
        public string LeaveTypeText { get; set; }//نام نوع مرخصی
        public string FullName { get; set; }//نام کارمند
        public string Date { get; set; }
        public string StartLeave { get; set; }
        public string EndLeave { get; set; }
    }
    public class DP_EmployeeGroupListItems
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Comment { get; set; }
    }

    /// <summary>
    /// Attendance-app login result: Res 1 OK, 0 wrong user or password, -1 read error; ResText is the message shown.
    /// </summary>
    public class DP_LoginResItems
    {
        public int Res { get; set; }
        public string ResText { get; set; }
        public string UserId { get; set; }
        public string UserType { get; set; }
        public string UserName { get; set; }
        public string AgentId { get; set; }
        public string AgentName { get; set; }
        public bool IsActive { get; set; }
    }

    /// <summary>
    /// Employee row for the clock-in terminal.
    /// </summary>
    public class DP_EmployeeListItems
    {
        public string Id { get; set; }
        public string FullName { get; set; }
        public string Password { get; set; }
        public string EmployeeGroupId { get; set; }
    }

    /// <summary>
    /// Working hours of an employee group on one day of the week.
    /// </summary>
    public class DP_HoursOfWorksListItems
    {
        public string Id { get; set; }
        public string EmployeeGroupId { get; set; }
        public string DayOfWeek { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string Comment { get; set; }
        public string Title { get; set; }
        public string DayOfWeekText { get; set; }
    }

    /// <summary>
    /// Attendance (in/out) row from the employee database; dates and times are display strings.
    /// </summary>
    public class DP_InOutListItems
    {
        public string Id { get; set; }
        public string EmployeeId { get; set; }
        public string FullName { get; set; }
        public string Date { get; set; }
        public string InTime { get; set; }
        public string InComment { get; set; }
        public string OutTime { get; set; }
        public string OutComment { get; set; }
        public string Duration { get; set; }
        public string DayName { get; set; }
    }

    /// <summary>
    /// One day of the monthly attendance report; times are display strings.
    /// </summary>
    public class DP_MonthlyReportListItems
    {
        public string Id { get; set; }
        public string Date { get; set; }
        public string DayName { get; set; }
        public string InTime { get; set; }
        public string OutTime { get; set; }
        public string Duration { get; set; }
        public string DelayTime { get; set; }
        public string LowTime { get; set; }
        public string ExtraTime { get; set; }
        public string Comment { get; set; }
    }


    /// <summary>
    /// Password-recovery outcome: ResId is the numeric result code and Message is the text shown to
    /// the user.
    /// </summary>
    public class ForgetPassword_Result
    {
        public long ResId { get; set; }
        public string Message { get; set; }
    }


    /// <summary>
    /// Customer details returned after logging in to the online shop.
    /// </summary>
    public class OnlineShop_LoginItems
    {
        //دیتاکلاس اطلاعات نمایش شده بعد از ورود به فروشگاه اینترنتی
        public long Id { get; set; }
        public String FullName { get; set; }
        public String FullAddress { get; set; }
        public String ShopName { get; set; }
    }

    /// <summary>
    /// Person (customer) record sent to Pr_InsUp_Person and the free-pack sign-up procedures.
    /// </summary>
    public class DP_PersonItems
    {
        public string Id { get; set; }
        public string AgentId { get; set; }
        public string FullName { get; set; }
        public string GroupId { get; set; }
        public string GroupText { get; set; }
        public string ShopName { get; set; }
        public DateTime Birthdate { get; set; }
        public string NationalCode { get; set; }
        public string Phone { get; set; }
        public string Mobile { get; set; }
        public string KnowWayId { get; set; }
        public string KnowWayText { get; set; }
        public string CityId { get; set; }
        public string CityText { get; set; }
        public string FullAddress { get; set; }
        public string Comment { get; set; }
        public string MaxPackCount { get; set; }
    }

    /// <summary>
    /// Other cost of a customer pack; the amounts are whole units.
    /// </summary>
    public class OtherCostItems
    {
        public string UserId { get; set; }
        public string PersonPackId { get; set; }
        public string TotalAmount { get; set; }
        public string Discount { get; set; }
        public string FinalAmount { get; set; }
        public string BradetoAccNumber { get; set; }
        public string Comment { get; set; }
    }
}
