// Stand-in for the SEP (Saman) payment gateway's REST JSON endpoints that the SEP trial pages call,
// under <SepBaseUrl>: onlinepg/onlinepg (token request), OnlinePG/SendToken (the payment page, which
// posts the gateway's return fields to the RedirectUrl) and verifyTxnRandomSessionkey/ipg/VerifyTransaction.
// A billing stand-in: a token is unpaid unless a test's own call has listed it in sep/paid.txt; only
// then does the return say Status 2 and verification answer ResultCode 0. Tokens are kept in
// sep/tokens.txt (Token, TerminalId, Amount, ResNum, RedirectUrl).
using System;
using System.Linq;
using System.Web;
using Newtonsoft.Json.Linq;

namespace OutsideServices
{
    public class SepHandler : IHttpHandler
    {
        public bool IsReusable => true;

        public void ProcessRequest(HttpContext context)
        {
            string path = context.Request.Path.ToLowerInvariant();
            if (path.EndsWith("/onlinepg/sendtoken")) { SendToken(context); return; }
            JObject req;
            try { req = JObject.Parse(new System.IO.StreamReader(context.Request.InputStream).ReadToEnd()); }
            catch { req = new JObject(); }
            JObject res;
            if (path.EndsWith("/onlinepg/onlinepg")) res = Token(req);
            else if (path.EndsWith("/verifytransaction")) res = Verify(req);
            else { context.Response.StatusCode = 404; return; }
            context.Response.ContentType = "application/json";
            context.Response.Write(res.ToString(Newtonsoft.Json.Formatting.None));
        }

        static JObject Token(JObject r)
        {
            if ((string)r["action"] != "token")
                return new JObject { ["status"] = -1, ["errorCode"] = 5, ["errorDesc"] = "Invalid action" };
            if (string.IsNullOrEmpty((string)r["TerminalId"]) || !long.TryParse((string)r["Amount"], out long amount) || amount <= 0)
                return new JObject { ["status"] = -1, ["errorCode"] = 2, ["errorDesc"] = "Invalid terminal or amount" };
            string token = Guid.NewGuid().ToString("N");
            StubData.Append("sep/tokens.txt", token, (string)r["TerminalId"], amount.ToString(), (string)r["ResNum"], (string)r["RedirectUrl"]);
            return new JObject { ["status"] = 1, ["token"] = token };
        }

        static string[] FindToken(string token) => StubData.Read("sep/tokens.txt").FirstOrDefault(t => t[0] == token);
        static bool Paid(string token) => StubData.Read("sep/paid.txt").Any(p => p[0] == token);

        static void SendToken(HttpContext context)
        {
            string token = context.Request.QueryString["token"];
            var t = FindToken(token);
            if (t == null) { context.Response.StatusCode = 404; context.Response.Write("Unknown token"); return; }
            bool paid = Paid(token);
            var fields = new[]
            {
                ("MID", t[1]), ("State", paid ? "OK" : "CanceledByUser"), ("Status", paid ? "2" : "1"), ("RRN", paid ? token.Substring(0, 12) : ""),
                ("RefNum", paid ? token : ""), ("ResNum", t[3]), ("TerminalId", t[1]), ("TraceNo", paid ? token.Substring(12, 6) : ""),
                ("Amount", t[2]), ("Wage", "0"), ("SecurePan", paid ? "603799******1234" : ""), ("HashedCardNumber", "")
            };
            context.Response.ContentType = "text/html";
            context.Response.Write("<html><body onload=\"document.forms[0].submit()\"><form method=\"post\" action=\"" + HttpUtility.HtmlAttributeEncode(t[4]) + "\">");
            foreach (var f in fields)
                context.Response.Write("<input type=\"hidden\" name=\"" + f.Item1 + "\" value=\"" + HttpUtility.HtmlAttributeEncode(f.Item2) + "\" />");
            context.Response.Write("</form></body></html>");
        }

        static JObject Verify(JObject r)
        {
            string refNum = (string)r["RefNum"];
            var t = string.IsNullOrEmpty(refNum) ? null : FindToken(refNum);
            if (t == null || !Paid(refNum))
                return new JObject { ["ResultCode"] = -2, ["ResultDescription"] = "تراکنش یافت نشد.", ["Success"] = false, ["TransactionDetail"] = null };
            return new JObject
            {
                ["ResultCode"] = 0, ["ResultDescription"] = "عملیات با موفقیت انجام شد", ["Success"] = true,
                ["TransactionDetail"] = new JObject
                {
                    ["RRN"] = refNum.Substring(0, 12), ["RefNum"] = refNum, ["MaskedPan"] = "603799******1234", ["HashedPan"] = "",
                    ["TerminalNumber"] = (string)r["TerminalNumber"], ["OrginalAmount"] = t[2], ["AffectiveAmount"] = t[2],
                    ["StraceDate"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ["StraceNo"] = refNum.Substring(12, 6)
                }
            };
        }
    }
}
