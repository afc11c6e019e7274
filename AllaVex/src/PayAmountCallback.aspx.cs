/*
 * Handles the return from a payment gateway after an SMS-credit pack purchase. On the first
 * request it reads Authority and Status from the query string and looks the pack up by that
 * authority. It then verifies the payment with the gateway's SOAP service for the tax-inclusive
 * amount and charges the buyer's SMS sub-account with the pre-tax amount. The pack's state is
 * written back in order: 2 before verification, 3 after a verified payment and 4 after a
 * successful charge. Outcomes are shown in lblMessage, red for failures and green for success.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AllaVex.Classes;

namespace AllaVex
{
    public partial class PayAmountCallback : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip all processing, so verification and charging happen only on the
            // initial request.
            if (this.Page.IsPostBack)
                return;

            try
            {
                string AuthorityResult = "";
                // A missing Authority or Status parameter makes ToString throw on null, and the
                // catch below then shows the exception text.
                string authority = Request.QueryString["Authority"].ToString();
                string status = Request.QueryString["Status"].ToString();
                // AuthorityResult is "0" only for the exact value "OK"; any other value, including
                // other casing, gives "1".
                if (status == "OK")
                    AuthorityResult = "0";
                else
                    AuthorityResult = "1";

                // "NOK" is reported as a failed charge; any other value that is not "OK" falls
                // through to the next check with response 1.
                if (status == "NOK")
                {
                    lblMessage.Text = "تراکنش شارژ حساب با شکست مواجه شد.<br />authority: " + HttpUtility.HtmlEncode(authority) + "<br />status: " + HttpUtility.HtmlEncode(status);
                    lblMessage.ForeColor = System.Drawing.Color.Red;
                    return;
                }

                // This branch is reached with "OK" and an empty authority, or with a status that
                // is neither "OK" nor "NOK".
                if (authority == "" || AuthorityResult != "0")
                {
                    lblMessage.Text = "خطا در اطلاعات ارسالی از درگاه.<br />لطفا با تیم پشتیبانی تماس بگیرید.<br />authority:" + HttpUtility.HtmlEncode(authority) + "<br />response:" + AuthorityResult;
                    lblMessage.ForeColor = System.Drawing.Color.Red;
                    return;
                }

                // The authority is the lookup key. The first matching row supplies the gateway
                // login, tax percent, price and the SMS account credentials.
                System.Data.DataTable resultTbl = DBExecuteCommand.DbInstance.Pr_Select_ChargeSMS_Packs_ByGatewayAuthority(authority);
                if (resultTbl == null || resultTbl.Rows.Count == 0)
                {
                    lblMessage.Text = "تراکنش موردنظر پیدا نشد.<br />لطفا با تیم پشتیبانی تماس بگیرید.<br />authority:" + HttpUtility.HtmlEncode(authority) + "<br />response:" + AuthorityResult;
                    lblMessage.ForeColor = System.Drawing.Color.Red;
                    return;
                }
                string packId = resultTbl.Rows[0]["Id"].ToString();
                string gatewayLogin = resultTbl.Rows[0]["GatewayLogin"].ToString();
                // Convert.ToDecimal and Convert.ToInt32 parse with the current culture and throw
                // on empty or malformed values, which ends in the catch.
                decimal taxPrecent = Convert.ToDecimal(resultTbl.Rows[0]["TaxPrecent"].ToString());
                int PackPrice = Convert.ToInt32(resultTbl.Rows[0]["Amount"].ToString());
                string mainUsername = resultTbl.Rows[0]["MainUsername"].ToString();
                string mainPassword = resultTbl.Rows[0]["MainPassword"].ToString();
                string subAccountName = resultTbl.Rows[0]["SubAccountName"].ToString();

                // AmountMain keeps the pre-tax price for the sub-account charge; only PackPrice is
                // taxed and scaled for the gateway.
                int AmountMain = PackPrice;
                // Example: Amount 1005 and tax 9 give 1005 + 10.05 × 9 = 1095.45. Rounding to one
                // decimal gives 1095.5, the int cast truncates it to 1095, and integer division by
                // 10 gives 109.
                PackPrice = (int)Math.Round(PackPrice + ((PackPrice / 100m) * taxPrecent), 1);
                PackPrice = PackPrice / 10;

                //Initialize Payment Gateway
                System.Net.ServicePointManager.Expect100Continue = false;
                // The Expect100Continue switch just above is process-wide, so it affects every
                // later HTTP request made through ServicePointManager, not only this client.
                com.zarinpal.www.PaymentGatewayImplementationService paymentGatWayImp = new com.zarinpal.www.PaymentGatewayImplementationService();

                // State 2 is written before the gateway is contacted, so a pack whose verification
                // fails stays at state 2.
                DBExecuteCommand.DbInstance.Pr_Up_ChargeSMS_Packs(packId, "", "", "", 2);//ثبت درخواست شده دوباره برای اطمینان از عدم دست کاری

                //Perform Transaction
                int status2 = 255;
                long refid = 0;
                // Verification uses the taxed and divided PackPrice, and the gateway's return code
                // overwrites the starting value 255.
                status2 = paymentGatWayImp.PaymentVerification(gatewayLogin, authority, PackPrice, out refid);
                // Codes 101 and -1533 end the request with no message and no further state update.
                if (status2 == 101 || status2 == -1533)
                {
                    return;
                }

                // Any other code besides 100 is shown to the user together with the authority, and
                // the pack stays at state 2.
                if (status2 != 100)
                {
                    lblMessage.Text = "خطا در تایید تراکنش موردنظر.<br />لطفا با تیم پشتیبانی تماس بگیرید.<br />status:" + status2.ToString() + "<br />authority:" + HttpUtility.HtmlEncode(authority) + "<br />response:" + AuthorityResult;
                    lblMessage.ForeColor = System.Drawing.Color.Red;
                    return;
                }
                // State 3 records the verified payment, with the gateway's status code, before the
                // SMS account is charged.
                DBExecuteCommand.DbInstance.Pr_Up_ChargeSMS_Packs(packId, "", "", status2.ToString(), 3);//ثبت درخواست ارسال و ارسال به پایان رسیده

                //وصل شدن به حساب کاربری به پیامک رسان و انتقال موجودی
                string chargeResult = SMSArianCommand.SMSInstance.RalvirioService.Charge_SubAccount(mainUsername, mainPassword, subAccountName, AmountMain);
                // Any text returned by the charge call is treated as an error and shown. The pack
                // then stays at state 3 because the method returns before the final update.
                if (!string.IsNullOrEmpty(chargeResult))
                {
                    lblMessage.Text = "تراکنش با موفقیت انجام شد ولی حساب کاربری شما شارژ نشد.<br />لطفا با تیم پشتیبانی تماس بگیرید.<br />" + chargeResult;
                    lblMessage.ForeColor = System.Drawing.Color.Red;
                    return;
                }
                else
                {
                    lblMessage.Text = "حساب پیامک رسان شما با موفقیت شارژ شد.";
                    lblMessage.ForeColor = System.Drawing.Color.Green;
                }
                // State 4 is written only after a successful charge; if this call throws, the
                // catch replaces the green success text.
                DBExecuteCommand.DbInstance.Pr_Up_ChargeSMS_Packs(packId, "", "", "", 4);//ثبت شارژ حساب پیامکی پس از استعلام حساب کاربری
            }
            catch (Exception ex)
            {
                // Every exception inside the try, whether from parsing, the gateway or the
                // database, ends here with the raw exception message in red.
                lblMessage.Text = ex.Message;
                lblMessage.ForeColor = System.Drawing.Color.Red;
            }
        }
    }
}
