/*
 * HTTP handler that sets the status of an SMS line request from the query values PN, Status and
 * Comment. PN and Status are required, and a missing Comment becomes "". All three values go
 * through MakeEnglishNumbers before the update. A true result redirects to the success page. A
 * false result or a missing parameter redirects to the failure page.
 */
using System.Web;
using System.Web.Services;
using LorveVik;
using PublicFunctions;


namespace AllaVex
{
    public class smslinestatus : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {

            string PersonNumber = context.Request.QueryString["PN"];
            string Status = context.Request.QueryString["Status"];
            string Comment = context.Request.QueryString["Comment"];

            if (!string.IsNullOrEmpty(PersonNumber) && !string.IsNullOrEmpty(Status) )
            {
                // Comment is optional; null is replaced so that a string reaches
                // MakeEnglishNumbers and the update.
                if (Comment == null) 
                { 
                    Comment = "";
                }
                PersonNumber = Funcs.MakeEnglishNumbers(PersonNumber);
                Status = Funcs.MakeEnglishNumbers(Status);
                Comment = Funcs.MakeEnglishNumbers(Comment);

                // The last argument is always "0". The procedure's boolean result alone decides
                // which page the caller sees.
                if (DBExecuteCommand.DbInstance.Pr_Up_SMS_PersonInfo_Line_AfterSendRalvirio(PersonNumber, Status,Comment, "0"))
                {
                    context.Response.Redirect("https://site.example/sms-line/report/successful/");
                }
                else
                {
                    context.Response.Redirect("https://site.example/sms-line/report/failed/");
                }
            }
            else 
            { 
                context.Response.Redirect("https://site.example/sms-line/report/failed/");
            }

        }

        /// <summary>
        /// false makes ASP.NET create a new handler instance for each request.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
