/*
 * Return page for an SMS credit payment. A numeric transaction id is read from the path after the
 * page name and its row is loaded. Its RefId then selects the charge pack. The pack status is
 * updated with code 2 and then code 3 with state 255, the SMS service charges the sub-account, and
 * the result is shown in the label. Code 4 is recorded only after a successful charge. Any
 * exception shows its message in red.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LorveVik;
using System.Data;
using PublicFunctions;

namespace AllaVex
{
    public class SmsChargeCallBack : System.Web.UI.Page
    {
        protected Label lblMessage;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The work runs only on the first request; a postback returns at once, so the same id
            // does not trigger the charge a second time through a postback.
            if (Page.IsPostBack)
            {

                return;
            }
            try
            {
                string response = "";
                // For a request such as callback.aspx/123, PathInfo is "/123", which yields the id
                // 123.
                string requestPath = Request.PathInfo;
                if (!string.IsNullOrEmpty(requestPath))
                {
                    string paramValueStr = requestPath.TrimStart('/');
                    int paramValue;
                    // A non-numeric path value falls through without setting any message.
                    if (int.TryParse(paramValueStr, out paramValue))
                    {
                        DataTable dtTrans = DBExecuteCommand.DbInstance.Pr_Transaction_SelectById(paramValue);

                        if (dtTrans == null || dtTrans.Rows.Count == 0)
                        {
                            lblMessage.Text = "تراکنش موردنظر پیدا نشد.<br />لطفا با تیم پشتیبانی تماس بگیرید.<br />Id:"
                                + paramValue.ToString() + "<br />response:" + response;
                            lblMessage.ForeColor = System.Drawing.Color.Red;
                            return;
                        }
                        long refID = Convert.ToInt64(dtTrans.Rows[0]["RefId"].ToString());


                        // If the pack table is null or has no rows, Rows[0] throws, and the catch
                        // below shows that error.
                        DataTable dtPack = DBExecuteCommand.DbInstance.Pr_Select_ChargeSMS_Packs_ById(refID);


                        string Id = dtPack.Rows[0]["Id"].ToString();
                        string GatewayLogin = dtPack.Rows[0]["GatewayLogin"].ToString();
                        decimal TaxPrecent = Convert.ToDecimal(dtPack.Rows[0]["TaxPrecent"].ToString());
                        int Amount = Convert.ToInt32(dtPack.Rows[0]["Amount"].ToString());
                        string MainUsername = dtPack.Rows[0]["MainUsername"].ToString();
                        string MainPassword = dtPack.Rows[0]["MainPassword"].ToString();
                        string SubAccountName = dtPack.Rows[0]["SubAccountName"].ToString();
                        // AmountToArian keeps the pre-tax Amount, and that is the value sent to
                        // Charge_SubAccount.
                        int AmountToArian = Amount;

                        // Example: Amount 100000 with TaxPrecent 9 gives 100000 + 1000 × 9 =
                        // 109000. The division by 10 truncates as an integer, giving 10900.
                        Amount = (int)Math.Round(Amount + ((Amount / 100m) * TaxPrecent), 1);
                        Amount = Amount / 10;

                        // A failed charge returns before code 4, so the pack is left at code 3
                        // with state 255.
                        DBExecuteCommand.DbInstance.Pr_Up_ChargeSMS_Packs(Id, "", "", "", 2);
        
                        int intState = 255;
                        long refNumber = 0;
                        DBExecuteCommand.DbInstance.Pr_Up_ChargeSMS_Packs(Id, "", "", intState.ToString(), 3);
                        string resultCharge = Classes.SMSArianCommand.SMSInstance.RalvirioService.Charge_SubAccount(MainUsername, MainPassword, SubAccountName, AmountToArian);
                        // An empty result means the charge succeeded; any other text is an error
                        // and is shown to the user.
                        if (!string.IsNullOrEmpty(resultCharge))
                        {
                            lblMessage.Text = "تراکنش با موفقیت انجام شد ولی حساب کاربری شما شارژ نشد." + 
                                "<br />لطفا با تیم پشتیبانی تماس بگیرید.<br />" + resultCharge;

                            lblMessage.ForeColor = System.Drawing.Color.Red;
                            return;
                        }
                        else
                        {
                            lblMessage.Text = "حساب پیامک رسان شما با موفقیت شارژ شد." ;
                            lblMessage.ForeColor = System.Drawing.Color.Green;
                        }

                        DBExecuteCommand.DbInstance.Pr_Up_ChargeSMS_Packs(Id, "", "", "", 4);
                    }
                }
                else
                {
                    // Reached when PathInfo is empty, meaning no id followed the page name.
                    lblMessage.Text = "تراکنش موردنظر پیدا نشد.<br />لطفا با تیم پشتیبانی تماس بگیرید.<br />PathInfo:"
                        + requestPath.ToString() + "<br />response:" + response;
                    lblMessage.ForeColor = System.Drawing.Color.Red;
                    return;
                }



            }
            catch (Exception exp)
            {
                lblMessage.Text = exp.Message;
                lblMessage.ForeColor = System.Drawing.Color.Red;

            }

        }
    }
}
