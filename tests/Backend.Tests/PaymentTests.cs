using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Backend.Tests
{
    // The SMS-credit payment returns and the SEP trial pages, over HTTP through the gateway stand-ins.
    [Collection("back end")]
    public class PaymentTests
    {
        readonly BackEnd be;

        public PaymentTests(BackEnd be)
        {
            this.be = be;
            be.Sql("BradetoCustomers", "IF NOT EXISTS (SELECT 1 FROM MainSMSAccount) INSERT INTO MainSMSAccount (MainUserNameSMS, MainPasswordSMS) VALUES (N'main', N'main-pass'); SELECT 1;");
        }

        // an SMS-credit order of 10099 with 9% tax: the gateway is asked to verify (10099 + 908.91) / 10 = 1100
        long Order(string authority)
        {
            return Convert.ToInt64(be.Sql("BradetoCustomers", @"INSERT INTO ChargeSMS_Packs (PackNumber, SubAccountName, Amount, TaxPrecent, GatewayLogin, GatewayAuthority)
                VALUES (6101, N'sub-6101', 10099, 9, N'merchant-1', @authority); SELECT SCOPE_IDENTITY() AS Id;", "@authority", authority).Rows[0]["Id"]);
        }

        /// <summary>
        /// Returns the inner HTML of the page's lblMessage span, or an empty string when there is
        /// none.
        /// </summary>
        string Message(string path, string form = null) => Regex.Match(be.Http(path, form).Body, "<span id=\"lblMessage\"[^>]*>(.*?)</span>", RegexOptions.Singleline).Groups[1].Value;

        /// <summary>
        /// One "PayStatus:GatewayVerifyStatus" entry per log row, in order; a null shows as empty.
        /// </summary>
        string Statuses(long id) => string.Join(",", be.Sql("BradetoCustomers", "SELECT PayStatus, GatewayVerifyStatus FROM ChargeSMS_PackLogs WHERE ChargeId = @id ORDER BY Id", "@id", id)
            .Rows.Cast<System.Data.DataRow>().Select(r => r[0] + ":" + r[1]));

        [Fact]
        public void A_paid_return_is_verified_and_charges_the_sub_account()
        {
            be.SmsAccounts("main main-pass 50000", "sub-6101 x 0 main");
            long id = Order("A-6101");
            be.MarkPaid("zarinpal/paid.txt", "A-6101\t1100");
            Assert.Equal("حساب پیامک رسان شما با موفقیت شارژ شد.", Message("PayAmountCallback.aspx?Authority=A-6101&Status=OK"));
            // The sub-account is credited the order's pre-tax 10099, not the verified 1100.
            Assert.Contains("sub-6101\tx\t10099\tmain", System.IO.File.ReadAllText(be.StubFile("smspanel/accounts.txt")));
            // Three log rows, and the final PayStatus is 4.
            Assert.Equal("2:,3:100,4:", Statuses(id));
            Assert.Equal(4, be.Sql("BradetoCustomers", "SELECT PayStatus FROM ChargeSMS_Packs WHERE Id = @id", "@id", id).Rows[0][0]);
        }

        [Fact]
        public void NOK_malformed_unknown_and_unpaid_returns_charge_nothing()
        {
            be.SmsAccounts("main main-pass 50000", "sub-6101 x 0 main");
            long id = Order("A-6102");
            Assert.StartsWith("تراکنش شارژ حساب با شکست مواجه شد.", Message("PayAmountCallback.aspx?Authority=A-6102&Status=NOK"));
            Assert.StartsWith("خطا در اطلاعات ارسالی از درگاه.", Message("PayAmountCallback.aspx?Authority=A-6102&Status=DONE"));
            // A return with no Status still shows a message.
            Assert.NotEqual("", Message("PayAmountCallback.aspx?Authority=A-6102"));
            Assert.StartsWith("تراکنش موردنظر پیدا نشد.", Message("PayAmountCallback.aspx?Authority=A-none&Status=OK"));
            // Unpaid, the gateway answers -21 and the status is shown to the user.
            Assert.StartsWith("خطا در تایید تراکنش موردنظر.<br />لطفا با تیم پشتیبانی تماس بگیرید.<br />status:-21", Message("PayAmountCallback.aspx?Authority=A-6102&Status=OK"));
            // paid for another amount is not verified either
            be.MarkPaid("zarinpal/paid.txt", "A-6102\t1099");
            // Paid 1099 against the expected 1100 gives -50.
            Assert.Contains("status:-50", Message("PayAmountCallback.aspx?Authority=A-6102&Status=OK"));
            // Only the two status-2 rows are logged, and the sub-account keeps 0 credit.
            Assert.Equal("2:,2:", Statuses(id));
            Assert.Contains("sub-6101\tx\t0\tmain", System.IO.File.ReadAllText(be.StubFile("smspanel/accounts.txt")));
        }

        [Fact]
        public void A_verified_payment_whose_charge_fails_says_so()
        {
            // Main credit 10 cannot cover the 10099 charge.
            be.SmsAccounts("main main-pass 10", "sub-6101 x 0 main");
            long id = Order("A-6103");
            be.MarkPaid("zarinpal/paid.txt", "A-6103\t1100");
            Assert.Equal("تراکنش با موفقیت انجام شد ولی حساب کاربری شما شارژ نشد.<br />لطفا با تیم پشتیبانی تماس بگیرید.<br />اعتبار حساب اصلی کافی نیست.",
                Message("PayAmountCallback.aspx?Authority=A-6103&Status=OK"));
            // Verification is logged, but with no charge there is no status 4.
            Assert.Equal("2:,3:100", Statuses(id));
        }

        [Fact]
        public void Completion_by_transaction_id_charges_the_sub_account()
        {
            be.SmsAccounts("main main-pass 50000", "sub-6101 x 0 main");
            long id = Order("A-6104");
            // A Transactions row points at the order through RefId.
            long trans = Convert.ToInt64(be.Sql("BradetoCustomers", "INSERT INTO Transactions (RefId, Amount) VALUES (@id, 10099); SELECT SCOPE_IDENTITY() AS Id;", "@id", id).Rows[0]["Id"]);
            Assert.Equal("حساب پیامک رسان شما با موفقیت شارژ شد.", Message($"callback.aspx/{trans}"));
            // Completion by transaction id logs verify status 255 where the gateway return logged
            // 100.
            Assert.Equal("2:,3:255,4:", Statuses(id));
            Assert.Contains("sub-6101\tx\t10099\tmain", System.IO.File.ReadAllText(be.StubFile("smspanel/accounts.txt")));
            // Resets the panel with main credit 10 so the second order's charge fails.
            be.SmsAccounts("main main-pass 10", "sub-6101 x 0 main");
            id = Order("A-6105");
            trans = Convert.ToInt64(be.Sql("BradetoCustomers", "INSERT INTO Transactions (RefId, Amount) VALUES (@id, 10099); SELECT SCOPE_IDENTITY() AS Id;", "@id", id).Rows[0]["Id"]);
            Assert.StartsWith("تراکنش با موفقیت انجام شد ولی حساب کاربری شما شارژ نشد.", Message($"callback.aspx/{trans}"));
            Assert.Equal("2:,3:255", Statuses(id));
            Assert.StartsWith("تراکنش موردنظر پیدا نشد.", Message("callback.aspx/999999"));
            // A missing id reads the same as an unknown one.
            Assert.StartsWith("تراکنش موردنظر پیدا نشد.", Message("callback.aspx"));
        }

        [Fact]
        public void SEP_trial_gets_a_token_and_verifies_only_a_paid_return()
        {
            var page = be.Http("SepPayTest.aspx").Body;
            string Field(string name) => Uri.EscapeDataString(Regex.Match(page, "id=\"" + name + "\" value=\"([^\"]*)\"").Groups[1].Value);
            var r = be.Http("SepPayTest.aspx", "__VIEWSTATE=" + Field("__VIEWSTATE") + "&__EVENTVALIDATION=" + Field("__EVENTVALIDATION") + "&txtId=order-7&btnGetToken=Get+token");
            Assert.StartsWith($"http://127.0.0.1:{be.Port}/stubs/sep/OnlinePG/SendToken?token=", r.Location);
            // The token is whatever follows the last '=' in the redirect.
            string token = r.Location.Split('=').Last();

            string Return(string status) => $"MID=TERMINAL_ID_PLACEHOLDER&State=OK&Status={status}&RRN=1&RefNum={token}&ResNum=order-7&TerminalId=TERMINAL_ID_PLACEHOLDER&TraceNo=1&Amount=15000&Wage=0&SecurePan=x&HashedCardNumber=y";
            // A return with Status 1 is not sent for verification.
            Assert.DoesNotContain("Verify Result", Message("SepPayCallbackTest.aspx", Return("1")));
            string unpaid = Message("SepPayCallbackTest.aspx", Return("2"));
            Assert.Contains("Verify Result", unpaid);
            Assert.DoesNotContain("تایید تراکنش با موفقیت انجام شد", unpaid);
            be.MarkPaid("sep/paid.txt", token);
            Assert.EndsWith("<br>تایید تراکنش با موفقیت انجام شد", Message("SepPayCallbackTest.aspx", Return("2")));
        }
    }
}
