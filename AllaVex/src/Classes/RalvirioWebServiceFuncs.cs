/*
 * Wraps the SymeRen.SMSPanel client for SMS work: creating sub-accounts and changing their
 * passwords, sending messages, reading credit and starting a charge. Credentials come either from
 * database rows read through DBExecuteCommand.DbInstance or from the caller. Stored sub-account
 * passwords are hashed with a key built from a national code and a pack number, and GetCredit and
 * Charge reverse this with CryptoHelper.DeHash. Methods report through returned strings rather
 * than exceptions, and each has its own success value, so callers must check against the right
 * one.
 */
using LorveVik;
using PublicFunctions;
using System;
using System.Data;

namespace AllaVex.Classes
{
    public class RalvirioWebServiceFuncs
    {
        /// <summary>
        /// Created by RalvirioService on first access and then reused by every call on this
        /// instance.
        /// </summary>
        private SymeRen.SMSPanel ralvirioService = null;

        public SymeRen.SMSPanel RalvirioService
        {
            get
            {
                if (ralvirioService == null)
                    ralvirioService = new SymeRen.SMSPanel();
                return ralvirioService;
            }
        }

        /// <summary>
        /// Returns "" on success. Otherwise it returns a fixed message when the main account row or
        /// its credentials are missing, the service's error text, a database-failure message, or an
        /// exception message.
        /// </summary>
        public string Create_SubAccounts(string UserName, string Password, string LineNumber, string PackNumber, string CustomerName, string Mobile, string NationalCode)
        {
            try
            {
                long subAccountId = 0;

                string MainUserName = "";
                string MainPassword = "";

                DataTable dtMainSMSInfo = DBExecuteCommand.DbInstance.Pr_Select_MainSMSInfo();
                if (dtMainSMSInfo == null || dtMainSMSInfo.Rows.Count == 0)
                {
                    return "دریافت اطلاعات حساب پیامک رسان اصلی با خطا مواجه شد.";
                }
                MainUserName = dtMainSMSInfo.Rows[0]["MainUserNameSMS"].ToString();
                MainPassword = dtMainSMSInfo.Rows[0]["MainPasswordSMS"].ToString();
                if (string.IsNullOrEmpty(MainUserName) || string.IsNullOrEmpty(MainPassword))
                {
                    return "دریافت اطلاعات حساب پیامک رسان اصلی با خطا مواجه شد.";
                }

                // Passes 50000 and an expiry five years from now. The plain password goes to the
                // service, and it is hashed for storage only after the service returns empty.
                string Result = RalvirioService.Create_SubAccount(MainUserName, MainPassword, LineNumber, UserName, Password, 50000, DateTime.Now.AddYears(5), PackNumber, CustomerName, Mobile, out subAccountId);

                if (string.IsNullOrEmpty(Result))
                {
                    // GetCredit and Charge rebuild this key with Funcs.Create_PrivateKey from the
                    // same two values to reverse the hash.
                    Password = CryptoHelper.Hash(Password, Funcs.Create_PrivateKey(NationalCode, PackNumber.ToString()));

                    // If this insert fails, the sub-account already exists at the service but its
                    // details are not stored.
                    if (!DBExecuteCommand.DbInstance.Pr_Ins_PersonPack_SMSInfo_AfterCreateSubAccount(PackNumber, UserName, Password, LineNumber, ""))
                        return "ثبت اطلاعات حساب کاربری در بانک اطلاعاتی با خطا مواجه شد.";

                    return "";
                }
                return Result;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Sends with the credentials in the first row of Pr_Select_SMSAccountInfo and returns the
        /// service's result string unchanged. If no row comes back, it returns a fixed message
        /// instead.
        /// </summary>
        public string FastSendSMS(string Mobile, string Message)
        {
            try
            {
                DataTable dtSMSAccountInfo = DBExecuteCommand.DbInstance.Pr_Select_SMSAccountInfo();
                if (dtSMSAccountInfo == null || dtSMSAccountInfo.Rows.Count == 0)
                    return "دریافت اطلاعات حساب پیامک رسان با خطا مواجه شد.";

                long reference = 0;
                string result = RalvirioService.FastSend(dtSMSAccountInfo.Rows[0]["UserName"].ToString(), dtSMSAccountInfo.Rows[0]["Password"].ToString(), dtSMSAccountInfo.Rows[0]["LineNumber"].ToString(), Mobile, Message, false, false, false, out reference);

                return result;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Performs the same send as FastSendSMS, but with credentials supplied by the caller and
        /// used as passed, with no de-hashing.
        /// </summary>
        public string FastSendSMS_ByCustomerPanel(string UserName, string Password, string LineNumber, string Mobile, string Message)
        {
            try
            {
                long reference = 0;
                string result = RalvirioService.FastSend(UserName, Password, LineNumber, Mobile, Message, false, false, false, out reference);

                return result;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Unlike Create_SubAccounts, success here returns "1", not "". Failures return a fixed
        /// message, the service's text or an exception message.
        /// </summary>
        public string ChangeSubAccountPassword(string SubAccountName, string NewPassword)
        {
            try
            {
                string MainUserName = "";
                string MainPassword = "";

                DataTable dtMainSMSInfo = DBExecuteCommand.DbInstance.Pr_Select_MainSMSInfo();
                if (dtMainSMSInfo == null || dtMainSMSInfo.Rows.Count == 0)
                {
                    return "دریافت اطلاعات حساب پیامک رسان اصلی با خطا مواجه شد.";
                }
                MainUserName = dtMainSMSInfo.Rows[0]["MainUserNameSMS"].ToString();
                MainPassword = dtMainSMSInfo.Rows[0]["MainPasswordSMS"].ToString();
                if (string.IsNullOrEmpty(MainUserName) || string.IsNullOrEmpty(MainPassword))
                {
                    return "دریافت اطلاعات حساب پیامک رسان اصلی با خطا مواجه شد.";
                }

                string Result = RalvirioService.ChangePassword_SubAccount(MainUserName, MainPassword, SubAccountName, NewPassword);

                if (string.IsNullOrEmpty(Result))
                    return "1";

                return Result;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Returns the balance as a string on success, or the service's error text. On an exception
        /// it logs and returns ralvirioBalance as it stands, which is "0" if the call never set it.
        /// </summary>
        public string GetCredit(string UserName, string Password, string PackNumber, string NationalCode)
        {
            long ralvirioBalance = 0;
            try
            {
                Password = CryptoHelper.DeHash(Password, Funcs.Create_PrivateKey(NationalCode, PackNumber));

                string Result = RalvirioService.GetCredits(UserName, Password, out ralvirioBalance);
                if (!string.IsNullOrEmpty(Result))
                    return Result;
            }
            catch (Exception ex)
            {
                Application_Log.Write_To_LogFile(ex.Message, "RalvirioWebServiceFuncs.GetCredit", ex.StackTrace, "0", "");
            }
            return ralvirioBalance.ToString();
        }

        /// <summary>
        /// Returns the payment portal URL on success. When no URL comes back it returns "Error 1"
        /// with the reference number. A service message gives "Error 2", and an exception gives
        /// "Error 3", which includes a non-numeric Amount rejected by Convert.ToInt64.
        /// </summary>
        public string Charge(string UserName, string Password, string Amount, string PackNumber, string NationalCode)
        {
            string PortalURL = "";
            long refNum = 0;

            try
            {
                Password = CryptoHelper.DeHash(Password, Funcs.Create_PrivateKey(NationalCode, PackNumber));

                string Result = RalvirioService.Charge_Account(UserName, Password, Convert.ToInt64(Amount), "", out PortalURL, out refNum);
                if (string.IsNullOrEmpty(Result))
                {
                    if (!string.IsNullOrEmpty(PortalURL))
                        return PortalURL;
                    return "Error 1:\r\n" + refNum.ToString();
                }
                return "Error 2:\r\n" + Result;
            }
            catch (Exception ex)
            {
                return "Error 3:\r\n" + ex.Message;
            }
        }
    }
}
