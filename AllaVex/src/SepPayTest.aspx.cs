/*
 * A test page that asks a payment gateway for a token and, when it gets one, sends the browser to
 * the gateway's payment page. The button handler builds a JSON token request, posts it with
 * RestSharp and shows the raw reply. The request's ResNum comes from the text box and its other
 * fields are fixed. The reply is then deserialized. Only status 1 with a non-empty token leads to
 * the redirect; otherwise the error code and description are appended to the label.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using PublicFunctions;
using Newtonsoft.Json;
using RestSharp;
using Newtonsoft.Json.Linq;


namespace AllaVex
{
    /// <summary>
    /// Body of the token request. Newtonsoft writes these property names unchanged as the JSON
    /// keys, so their spelling and case are what the gateway receives.
    /// </summary>
    public class TokenRequetItems
    {
        public string action { get; set; }
        public string TerminalId { get; set; }
        public string Amount { get; set; }
        public string ResNum { get; set; }
        public string RedirectUrl { get; set; }
        public string CellNumber { get; set; }
    }

    /// <summary>
    /// Shape of the gateway's token reply. A field missing from the JSON keeps its default, so an
    /// absent status or errorCode reads as 0.
    /// </summary>
    public class TokenResultItems
    {
        public int status { get; set; }
        public string token { get; set; }
        public int errorCode { get; set; }
        public string errorDesc { get; set; }
    }
    public class SepPayTest : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected Label lblMessage;
        protected TextBox txtId;
        protected Button btnGetToken;

        // The gateway's base address, from Web.config; today's address when the setting is absent.
        internal static string SepBaseUrl => System.Configuration.ConfigurationManager.AppSettings["SepBaseUrl"] ?? "https://sep.shaparak.ir";

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnGetToken_Click(object sender, EventArgs e)
        {


            var client = new RestClient(SepBaseUrl + "/onlinepg/onlinepg");
            client.Timeout = -1;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/json");

            TokenRequetItems re = new TokenRequetItems();
            re.action = "token";
            re.TerminalId = "TERMINAL_ID_PLACEHOLDER";
            re.Amount = "15000";
            re.ResNum = txtId.Text;
            re.RedirectUrl = "https://services.site.example/SepPayCallbackTest.aspx";
            re.CellNumber = "9000000000";

            string requestTokenStr = Newtonsoft.Json.JsonConvert.SerializeObject(re);
            request.AddParameter("application/json", requestTokenStr, ParameterType.RequestBody);



            IRestResponse response = client.Execute(request);


            // The raw reply is shown first, so it stays visible when deserialization yields null
            // and when the error branch appends to it.
            lblMessage.Text = response.Content;
            // For an empty body Newtonsoft returns null, which is why both branches test
            // tokenResult; a body that is not JSON throws instead.
            TokenResultItems tokenResult = JsonConvert.DeserializeObject<TokenResultItems>(response.Content);



            if (tokenResult!=null && tokenResult.status==1 && !string.IsNullOrEmpty(tokenResult.token))
            {
                // Response.Redirect(string) ends the current response, so nothing after this line
                // runs on success.
                Response.Redirect(SepBaseUrl + "/OnlinePG/SendToken?token=" + tokenResult.token);


            }
            else if (tokenResult != null)
            {
                lblMessage.Text +=" - "+ tokenResult.errorCode.ToString() + " - " + tokenResult.errorDesc;
            }

        }
    }
}
