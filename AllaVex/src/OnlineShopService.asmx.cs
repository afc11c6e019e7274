/*
 * SOAP web methods for an online shop's login and password handling. Each method calls one
 * database procedure through the shared DBExecuteCommand instance and maps the result to a small
 * result object. The object's numeric code and Persian message tell the caller what happened.
 * Password recovery also sends the new password by SMS once the database accepts the change, and
 * turns an SMS failure into code -10. No method here catches exceptions, so a failing conversion
 * or call propagates out of the web method.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;
using AllaVex.Classes;
using Customer_DataAccess.DataProviders;

namespace AllaVex
{
    /// <summary>
    /// Summary description for OnlineShopService
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class OnlineShopService : System.Web.Services.WebService
    {

        /// <summary>
        /// Returns a fixed string and touches no database or other service.
        /// </summary>
        [WebMethod]
        public string HelloWorld()
        {
            return "Hello World";
        }

        [WebMethod]
        public OnlineShop_LoginItems LoginUser(string ShopName, string NationalCode, long PackNumber)
        {
            OnlineShop_LoginItems resultItem = new OnlineShop_LoginItems();

            // The argument order differs from this method's parameters: national code first, then
            // shop name, then pack number.
            DataTable result = DBExecuteCommand.DbInstance.Pr_LoginUser_ForOnlineShop(NationalCode, ShopName, PackNumber);
            // Id -1 means the lookup itself failed and Id 0 means no row matched; otherwise the
            // first row is returned and any further rows are ignored.
            if (result == null)
            {
                resultItem.Id = -1;
                resultItem.FullName = "چک کردن اطلاعات کاربری با خطا مواجه شد.";
                resultItem.FullAddress = "";
                resultItem.ShopName = "";
            }
            else if (result.Rows.Count == 0)
            {
                resultItem.Id = 0;
                resultItem.FullName = "نام کاربری و یا رمز عبور اشتباه می باشند.";
                resultItem.FullAddress = "";
                resultItem.ShopName = "";
            }
            else
            {
                // Id is read through its string form, so a DBNull value becomes an empty string
                // and Convert.ToInt64 then throws a FormatException.
                resultItem.Id = Convert.ToInt64(result.Rows[0]["Id"].ToString());
                resultItem.FullName = result.Rows[0]["FullName"].ToString();
                resultItem.FullAddress = result.Rows[0]["FullAddress"].ToString();
                resultItem.ShopName = result.Rows[0]["ShopName"].ToString();
            }

            return resultItem;
        }

        [WebMethod]
        public ForgetPassword_Result ForgetPassword(long PackNumber, string NationalCode, string NewPassword, string NewPasswordHash)
        {
            ForgetPassword_Result resultItem = new ForgetPassword_Result();

            // Only the hash reaches the database; the plain NewPassword is kept for the SMS text
            // below.
            DataTable result = DBExecuteCommand.DbInstance.Pr_ChangePass_ForgetPass_OnlineShop(PackNumber, NationalCode, NewPasswordHash);
            // A null table and an empty table both give ResId 0 with a generic failure message.
            if (result == null || result.Rows.Count == 0)
            {
                resultItem.ResId = 0;
                resultItem.Message = "تغییر کلمه عبور با خطا مواجه شد.";
            }
            else
            {
                resultItem.ResId = Convert.ToInt64(result.Rows[0]["ResId"].ToString());

                // Procedure codes are mapped as follows. -1 means no customer has that national
                // code, -2 means the stored mobile number is wrong, and any other value up to 0 is
                // an unspecified database error. A positive value means the password was changed.
                if (resultItem.ResId == -1)
                    resultItem.Message = "مشتری با کد ملی موردنظر وجود ندارد.";
                else if (resultItem.ResId == -2)
                    resultItem.Message = "شماره همراه ثبت شده برای مشتری اشتباه است.";
                else if (resultItem.ResId <= 0)
                    resultItem.Message = "خطای نامشخص سمت بانک اطلاعاتی رخ داده است.";
                else
                {
                    /*ارسال پیامک رمزعبور جدید به مشتری*/
                    string body = "کلمه عبور پنل مدیریتی فروشگاه آنلاین شما : " + NewPassword;
                    // The mobile number comes from the same result row. The SMS helper's returned
                    // text counts as an error whenever it is not empty, and it is passed on as the
                    // message with ResId -10, after the database change has already been made.
                    string sendResult = SMSArianCommand.SMSInstance.FastSendSMS(result.Rows[0]["PersonMobile"].ToString(), body);
                    if (!string.IsNullOrEmpty(sendResult))
                    {
                        resultItem.ResId = -10;
                        resultItem.Message = sendResult;
                    }
                    else
                        resultItem.Message = "";
                }
            }

            return resultItem;
        }

        [WebMethod]
        public ForgetPassword_Result ChangePassword(long PackNumber, string NationalCode, string OldPassword, string NewPassword)
        {
            ForgetPassword_Result resultItem = new ForgetPassword_Result();

            // Both passwords are passed exactly as received; nothing is hashed in this method.
            string result = DBExecuteCommand.DbInstance.Pr_ChangePass_OnlineShop(PackNumber, NationalCode, OldPassword, NewPassword);
            // A null string converts to 0 and lands in the generic error branch, while a
            // non-numeric string throws a FormatException that is not caught here.
            resultItem.ResId = Convert.ToInt64(result);
            // -1 is reported as incorrect input, any other value up to 0 as a database error, and
            // a positive value as success with an empty message.
            if (resultItem.ResId == -1)
                resultItem.Message = "اطلاعات وارد شده صحیح نیست.";
            else if (resultItem.ResId <= 0)
                resultItem.Message = "خطای نامشخص سمت بانک اطلاعاتی رخ داده است.";
            else
                resultItem.Message = "";

            return resultItem;
        }
    }
}
