// Stand-in for the SymeRen SMS panel's SOAP service (namespace SMSPanelWebService), the members the
// back end calls: FastSend and Charge_SubAccount. Accounts are lines of smspanel/accounts.txt
// (UserName, Password, Credit, ParentUserName); every sent message is appended to smspanel/outbox.txt
// (UserName, LineNumber, Mobile, Message). A message costs one credit. Errors come back as text, ""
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

        static string[] Find(System.Collections.Generic.List<string[]> all, string user, string password) =>
            all.FirstOrDefault(a => a.Length >= 4 && a[0] == user && (password == null || a[1] == password));

        [WebMethod]
        [SoapDocumentMethod("SMSPanelWebService/FastSend")]
        public string FastSend(string Username, string Password, string LineNumber, string Mobile, string Message, bool FlashSend, bool WapPushSend, bool SendWithBusinessName, out long Refrence)
        {
            Refrence = 0;
            var all = StubData.Read(Accounts);
            var acc = Find(all, Username, Password);
            if (acc == null) return "نام کاربری یا کلمه عبور اشتباه است.";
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
            if (main == null) return "نام کاربری یا کلمه عبور اشتباه است.";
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
    }
}
