/*
 * Test page for a payment gateway that posts its result back as form fields. On the first request
 * it copies twelve known fields into a CallBackResultItems, using the literal text "null" for any
 * that are absent, and lists them all HTML-encoded in lblMessage. When Status is "2" it posts the
 * RefNum and a terminal number as JSON to the gateway's verify endpoint with RestSharp and appends
 * the raw reply. It reports success only if the result code is 0 and the original amount equals
 * the posted Amount. The small classes below are the JSON shapes for that exchange.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using RestSharp;
using Newtonsoft.Json;

namespace AllaVex
{
    public partial class SepPayCallbackTest : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks of this page skip processing, so only the gateway's initial POST is
            // handled.
            if (this.Page.IsPostBack)
                return;
            CallBackResultItems Callback = new CallBackResultItems();
            try
            {
                // Missing fields become the string "null" rather than a null reference, so the
                // later concatenation and the amount comparison always get a string.
                if (Request.Form["MID"] != null)
                    Callback.MID = Request.Form["MID"].ToString();
                else
                    Callback.MID = "null";

                if (Request.Form["State"] != null)
                    Callback.State = Request.Form["State"].ToString();
                else
                    Callback.State = "null";

                if (Request.Form["Status"] != null)
                    Callback.Status = Request.Form["Status"].ToString();
                else
                    Callback.Status = "null";

                if (Request.Form["RRN"] != null)
                    Callback.RRN = Request.Form["RRN"].ToString();
                else
                    Callback.RRN = "null";

                if (Request.Form["RefNum"] != null)
                    Callback.RefNum = Request.Form["RefNum"].ToString();
                else
                    Callback.RefNum = "null";

                if (Request.Form["ResNum"] != null)
                    Callback.ResNum = Request.Form["ResNum"].ToString();
                else
                    Callback.ResNum = "null";

                if (Request.Form["TerminalId"] != null)
                    Callback.TerminalId = Request.Form["TerminalId"].ToString();
                else
                    Callback.TerminalId = "null";

                if (Request.Form["TraceNo"] != null)
                    Callback.TraceNo = Request.Form["TraceNo"].ToString();
                else
                    Callback.TraceNo = "null";

                if (Request.Form["Amount"] != null)
                    Callback.Amount = Request.Form["Amount"].ToString();
                else
                    Callback.Amount = "null";

                if (Request.Form["Wage"] != null)
                    Callback.Wage = Request.Form["Wage"].ToString();
                else
                    Callback.Wage = "null";

                if (Request.Form["SecurePan"] != null)
                    Callback.SecurePan = Request.Form["SecurePan"].ToString();
                else
                    Callback.SecurePan = "null";

                if (Request.Form["HashedCardNumber"] != null)
                    Callback.HashedCardNumber = Request.Form["HashedCardNumber"].ToString();
                else
                    Callback.HashedCardNumber = "null";

                // Each value is HTML-encoded because it comes straight from the posted form.
                lblMessage.Text = "MID:" + HttpUtility.HtmlEncode(Callback.MID) + "<br>";
                lblMessage.Text += "State:" + HttpUtility.HtmlEncode(Callback.State) + "<br>";
                lblMessage.Text += "Status:" + HttpUtility.HtmlEncode(Callback.Status) + "<br>";
                lblMessage.Text += "RRN:" + HttpUtility.HtmlEncode(Callback.RRN) + "<br>";
                lblMessage.Text += "RefNum:" + HttpUtility.HtmlEncode(Callback.RefNum) + "<br>";
                lblMessage.Text += "ResNum:" + HttpUtility.HtmlEncode(Callback.ResNum) + "<br>";
                lblMessage.Text += "TerminalId:" + HttpUtility.HtmlEncode(Callback.TerminalId) + "<br>";
                lblMessage.Text += "TraceNo:" + HttpUtility.HtmlEncode(Callback.TraceNo) + "<br>";
                lblMessage.Text += "Amount:" + HttpUtility.HtmlEncode(Callback.Amount) + "<br>";
                lblMessage.Text += "Wage:" + HttpUtility.HtmlEncode(Callback.Wage) + "<br>";
                lblMessage.Text += "SecurePan:" + HttpUtility.HtmlEncode(Callback.SecurePan) + "<br>";
                lblMessage.Text += "HashedCardNumber:" + HttpUtility.HtmlEncode(Callback.HashedCardNumber);

                // Only Status "2" triggers verification; for any other value the page shows the
                // fields and stops.
                if (Callback.Status == "2")
                {
                    //تایید تراکنش
                    var client = new RestClient(SepPayTest.SepBaseUrl + "/verifyTxnRandomSessionkey/ipg/VerifyTransaction");
                    // The client targets SepPayTest.SepBaseUrl plus the verify path, and its
                    // timeout is set before the POST request is built.
                    client.Timeout = -1;
                    RestRequest request = new RestRequest(Method.POST);
                    request.AddHeader("Content-Type", "application/json");

                    // The body carries only the callback's RefNum and a fixed terminal number;
                    // Json.NET names the JSON keys after these properties.
                    VerifyRequestItems verifyRequest = new VerifyRequestItems();
                    verifyRequest.RefNum = Callback.RefNum;
                    verifyRequest.TerminalNumber = "YOUR_TERMINAL_NUMBER";

                    string requestStr = JsonConvert.SerializeObject(verifyRequest);
                    request.AddParameter("application/json", requestStr, ParameterType.RequestBody);
                    IRestResponse response = client.Execute(request);
                    lblMessage.Text += "<br><br>Verify Result : " + HttpUtility.HtmlEncode(response.Content);

                    // If deserializing this body throws, the catch replaces the whole label,
                    // including the raw reply just appended, with the exception message.
                    VerifyResponseItems verifyRes = JsonConvert.DeserializeObject<VerifyResponseItems>(response.Content);
                    // When there is no response object or no TransactionDetail, nothing is added
                    // beyond the raw reply.
                    if (verifyRes != null && verifyRes.TransactionDetail != null)
                    {
                        // Amounts are compared as strings with ordinal equality, so "10000"
                        // matches only "10000" and not "10000.0". A missing Amount field ("null")
                        // cannot match a numeric amount.
                        if (verifyRes.ResultCode == 0 && verifyRes.TransactionDetail.OrginalAmount == Callback.Amount)
                        {
                            lblMessage.Text += "<br>تایید تراکنش با موفقیت انجام شد";
                        }
                        else
                        {
                            // Any other outcome shows the gateway's ResultDescription,
                            // HTML-encoded.
                            lblMessage.Text += "<br>" + HttpUtility.HtmlEncode(verifyRes.ResultDescription);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // This replaces rather than appends, so the field list built above is lost on any
                // exception.
                lblMessage.Text = ex.Message;
            }
        }
    }


    /// <summary>
    /// Request body for the verify call, serialized with the property names as JSON keys.
    /// </summary>
    public class VerifyRequestItems
    {
        public string RefNum { get; set; }
        public string TerminalNumber { get; set; }
    }

    /// <summary>
    /// Transaction details inside the verify reply; OrginalAmount is the only field this page
    /// reads.
    /// </summary>
    public class TransactionDetail_Items
    {
        public string RRN { get; set; }
        public string RefNum { get; set; }
        public string MaskedPan { get; set; }
        public string HashedPan { get; set; }
        public string TerminalNumber { get; set; }
        public string OrginalAmount { get; set; }
        public string AffectiveAmount { get; set; }
        public string StraceDate { get; set; }
        public string StraceNo { get; set; }
    }

    /// <summary>
    /// Root of the verify reply. This page reads ResultCode, TransactionDetail and
    /// ResultDescription; Json.NET matches JSON names to these properties case-insensitively by
    /// default.
    /// </summary>
    public class VerifyResponseItems
    {
        public TransactionDetail_Items TransactionDetail { get; set; }
        public int ResultCode { get; set; }
        public string ResultDescription { get; set; }
        public bool Success { get; set; }
    }

    /// <summary>
    /// Posted callback fields kept as strings, each holding either the form value or the text
    /// "null".
    /// </summary>
    public class CallBackResultItems
    {
        public string MID { get; set; }
        public string State { get; set; }
        public string Status { get; set; }
        public string RRN { get; set; }
        public string RefNum { get; set; }
        public string ResNum { get; set; }
        public string TerminalId { get; set; }
        public string TraceNo { get; set; }
        public string Amount { get; set; }
        public string Wage { get; set; }
        public string SecurePan { get; set; }
        public string HashedCardNumber { get; set; }
    }
}
