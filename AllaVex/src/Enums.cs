/*
 * Enumerations with explicit numeric values, so reordering members keeps their values. Values
 * repeat across enums, such as 15 in both SystemTypes and ProgramCodes, so they are not
 * interchangeable.
 */
namespace AllaVex
{
    public enum SystemTypes { Bradeto_Server = 12, Bradeto_NetClient = 13, Bradeto_OrderApp = 14, Bradeto_InternalClient = 15, Bradeto_PaymentKioskApp = 16, Bradeto_NetClient_InternalClient = 17 };
    public enum ProgramCodes { Bradeto = 15 }
    public enum TicketType { Bradeto_BackupOnline_Error = 0 }
    public enum UrlNames { Portal_Customers = 0, Educational_Video = 1, Bradeto_StepByStep = 2, Bradeto_FAQ = 3, Bradeto_ChangeLog = 4, Bradeto_Remote_SecureDesk = 5, Bradeto_UploadFile = 6, Bradeto_BackupOnline = 7, SnappFoodUrl = 8 };
    public enum ForgetPassApps { Bradeto = 0 };
    public enum WinApps { Bradeto = 0, BradetoUpdater = 1, BradetoSetup = 2, BradetoConvertor = 3 };
}
