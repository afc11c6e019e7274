/*
 * HTTP handler that records a customer's SMS line request from the query values PN, Phone, Mobile
 * and Type. PN and Phone are required. All four values go through MakeEnglishNumbers before the
 * insert. The procedure's result is read as a number: above zero redirects to a thank-you page,
 * and anything else redirects to a failure page.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Services;
using LorveVik;
using PublicFunctions;


namespace AllaVex
{
    public class smslinerequest : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {

            string PersonNumber = context.Request.QueryString["PN"];
            string Phone = context.Request.QueryString["Phone"];
            string Mobile = context.Request.QueryString["Mobile"];
            string RequestType = context.Request.QueryString["Type"];

            // res starts as "0", so a request missing PN or Phone is sent to the failure page.
            string res = "0";
            if (!string.IsNullOrEmpty(PersonNumber) && !string.IsNullOrEmpty(Phone))
            {

                PersonNumber = Funcs.MakeEnglishNumbers(PersonNumber);
                Phone = Funcs.MakeEnglishNumbers(Phone);
                // Mobile and Type are not checked and may still be null at this point.
                Mobile = Funcs.MakeEnglishNumbers(Mobile);
                RequestType = Funcs.MakeEnglishNumbers(RequestType);


                //request from customer
                res = DBExecuteCommand.DbInstance.Pr_Ins_SMS_PersonInfo_Line_AfterSendByCustomer(PersonNumber, Phone,Mobile,RequestType);
            }

            // Convert.ToInt32 turns a null string into 0, so a null result goes to the failure
            // page; a non-numeric result throws.
            if (Convert.ToInt32(res) > 0)
            {
                // Response.Redirect(string) ends the response, so the handler stops here.
                context.Response.Redirect("https://site.example/sms-line/thanks/");
            }
            else 
            {
                context.Response.Redirect("https://site.example/sms-line/report/failed2/");
            }
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
