/*
 * HTTP handler that records a marketer person entry from the "id" query value. Each request
 * reloads Config.txt and splits the id on '-'. The first two parts go to the insert together with
 * blank strings, zeros and the current time. Any failure is logged rather than returned, and the
 * response body is left empty.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Services;

namespace AllaVex
{
    public class Survey : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            Customer_DataAccess.DataBase.Read_ConfigFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.txt"));


            string fn = context.Request.QueryString["id"];

            try
            {
                // A missing id (null) or an id with fewer than two parts throws inside this try.
                // The catch logs the exception with the raw id.
                string[] items = fn.Split(new char[] { '-' });
                DBExecuteCommand.DbInstance.Pr_Ins_Marketer_PersonInfo(items[0], items[1],
                                   "", "", "", "", "", "", "", 0, 0, "", DateTime.Now);
            }
            catch (Exception exp)
            {
                LorveVik.Application_Log.Write_To_LogFile(exp.Message, "Survey-ProcessRequest", fn, "0", "");
            }
        }

        public bool IsReusable
        {
            get
            {
                // false makes ASP.NET create a new handler instance for each request.
                return false;
            }
        }
    }
}
