/*
 * Exposes one SOAP web method that passes a new marketer's registration details to a database
 * procedure and returns that procedure's string result, or "-3" after logging any exception.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using AllaVex;
using LorveVik;

namespace AllaVex
{
    /// <summary>
    /// Summary description for MarketerService
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class MarketerService : System.Web.Services.WebService
    {

        /*ارسال درخواست ثبت بازاریاب تازه وارد*/
        [WebMethod]
        public string Insert_PersonInfo(string AgentCode, string MarketerName, string FirstName, string LastName, string ShopName, string AdminName, string Mobile, string Phone, string PersonAddress, int Salesmane, int Software, string Comment, DateTime SaveDate)
        {
            string msg = "-2";
            try
            {
                // Every argument is passed through unchanged, and the procedure's returned string
                // becomes the reply, so the success and error codes come from the database side.
                msg = DBExecuteCommand.DbInstance.Pr_Ins_Marketer_PersonInfo(AgentCode, MarketerName,
               FirstName, LastName, ShopName, AdminName, Mobile, Phone,
               PersonAddress, Salesmane, Software, Comment, SaveDate);
            }
            catch (Exception exc)
            {
                // Only the exception message is logged, under this method's tag, and the reply
                // becomes "-3" so callers can tell a thrown error apart from a procedure result.
                Application_Log.Write_To_LogFile(exc.Message, "MarketerService-Insert_PersonInfo", "0", "0", "");
                msg = "-3";
            }
            return msg;
        }
    }
}
