// Stand-in for the SymeRen SMS panel's SOAP service (namespace SMSPanelWebService), the members the
// back end calls: FastSend, Charge_SubAccount, Create_SubAccount, ChangePassword_SubAccount, GetCredits
// and Charge_Account. Accounts are lines of smspanel/accounts.txt (UserName, Password, Credit,
// ParentUserName); every sent message is appended to smspanel/outbox.txt (UserName, LineNumber, Mobile,
// Message). A message costs one credit; a new sub-account's credit comes out of its main account.
// Charge_Account is billing: it records the request in smspanel/charges.txt (UserName, Amount, BackUrl)
// and hands back a portal address on the stand-in that is never paid. Errors come back as text, ""
// means done, as the callers read it.
using System;
using System.Linq;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace OutsideServices
{
    [WebService(Namespace = "SMSPanelWebService")]
    [SoapDocumentService(RoutingStyle = SoapServiceRoutingStyle.RequestElement)]
    public class SMSPanel : WebService
    {
        const string Accounts = "smspanel/accounts.txt";
        const string WrongLogin = "نام کاربری یا کلمه عبور اشتباه است.";

        static string[] Find(System.Collections.Generic.List<string[]> all, string user, string password) =>
            all.FirstOrDefault(a => a.Length >= 4 && a[0] == user && (password == null || a[1] == password));

        [WebMethod]
        [SoapDocumentMethod("SMSPanelWebService/FastSend")]
        public string FastSend(string Username, string Password, string LineNumber, string Mobile, string Message, bool FlashSend, bool WapPushSend, bool SendWithBusinessName, out long Refrence)
        {
            Refrence = 0;
            var all = StubData.Read(Accounts);
            var acc = Find(all, Username, Password);
            if (acc == null) return WrongLogin;
            if (string.IsNullOrEmpty(Mobile) || string.IsNullOrEmpty(Message)) return "شماره موبایل یا متن پیام خالی است.";
            long credit = long.Parse(acc[2]);
            if (credit < 1) return "اعتبار حساب کافی نیست.";
            acc[2] = (credit - 1).ToString();
            StubData.Write(Accounts, all);
            Refrence = StubData.Append("smspanel/outbox.txt", Username, LineNumber, Mobile, Message);
            return "";
        }

        [WebMethod]
        [SoapDocumentMethod("SMSPanelWebService/Charge_SubAccount")]
        public string Charge_SubAccount(string Username, string Password, string SubAccountName, int Amount)
        {
            var all = StubData.Read(Accounts);
            var main = Find(all, Username, Password);
            if (main == null) return WrongLogin;
            var sub = Find(all, SubAccountName, null);
            if (sub == null || sub[3] != Username) return "زیرحساب موردنظر پیدا نشد.";
            if (Amount <= 0) return "مبلغ شارژ صحیح نیست.";
            long credit = long.Parse(main[2]);
            if (credit < Amount) return "اعتبار حساب اصلی کافی نیست.";
            main[2] = (credit - Amount).ToString();
            sub[2] = (long.Parse(sub[2]) + Amount).ToString();
            StubData.Write(Accounts, all);
            return "";
        }

        [WebMethod]
        [SoapDocumentMethod("SMSPanelWebService/Create_SubAccount")]
        public string Create_SubAccount(string Username, string Password, string LineNumber, string SubAccount_UserName, string SubAccount_Password, long Balance, DateTime ExpireDate, string Code, string Description, string Mobile, out long SubAccountId)
        {
            SubAccountId = 0;
            var all = StubData.Read(Accounts);
            var main = Find(all, Username, Password);
            if (main == null) return WrongLogin;
            if (string.IsNullOrEmpty(SubAccount_UserName) || string.IsNullOrEmpty(SubAccount_Password)) return "نام کاربری یا کلمه عبور زیرحساب خالی است.";
            if (Find(all, SubAccount_UserName, null) != null) return "این نام کاربری قبلا ثبت شده است.";
            long credit = long.Parse(main[2]);
            if (Balance < 0 || credit < Balance) return "اعتبار حساب اصلی کافی نیست.";
            main[2] = (credit - Balance).ToString();
            all.Add(new[] { SubAccount_UserName, SubAccount_Password, Balance.ToString(), Username });
            StubData.Write(Accounts, all);
            SubAccountId = all.Count;
            return "";
        }

        [WebMethod]
        [SoapDocumentMethod("SMSPanelWebService/ChangePassword_SubAccount")]
        public string ChangePassword_SubAccount(string MainUsername, string MainPassword, string SubAccountName, string NewSubAccountPassword)
        {
            var all = StubData.Read(Accounts);
            if (Find(all, MainUsername, MainPassword) == null) return WrongLogin;
            var sub = Find(all, SubAccountName, null);
            if (sub == null || sub[3] != MainUsername) return "زیرحساب موردنظر پیدا نشد.";
            if (string.IsNullOrEmpty(NewSubAccountPassword)) return "کلمه عبور جدید خالی است.";
            sub[1] = NewSubAccountPassword;
            StubData.Write(Accounts, all);
            return "";
        }

        [WebMethod]
        [SoapDocumentMethod("SMSPanelWebService/GetCredits")]
        public string GetCredits(string Username, string Password, out long Results)
        {
            var acc = Find(StubData.Read(Accounts), Username, Password);
            Results = acc == null ? 0 : long.Parse(acc[2]);
            return acc == null ? WrongLogin : "";
        }

        [WebMethod]
        [SoapDocumentMethod("SMSPanelWebService/Charge_Account")]
        public string Charge_Account(string Username, string Password, long Amount, string BackUrl, out string BankUrl, out long Refrence)
        {
            BankUrl = "";
            Refrence = 0;
            if (Find(StubData.Read(Accounts), Username, Password) == null) return WrongLogin;
            if (Amount <= 0) return "مبلغ شارژ صحیح نیست.";
            Refrence = StubData.Append("smspanel/charges.txt", Username, Amount.ToString(), BackUrl);
            BankUrl = new Uri(Context.Request.Url, "smspanel/portal?Refrence=" + Refrence).ToString();
            return "";
        }
    }
}
