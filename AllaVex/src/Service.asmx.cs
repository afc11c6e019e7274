/*
 * ASMX web methods that issue activation serials and track which systems (server, network client,
 * Android) are active for a pack. Serial issuing, deactivation and serial-by-code share one gate.
 * The database must be reachable and the caller's AdminMac must be listed. The user must log in
 * with a hashed password, be active and have AgentId "0". The admin row id and the user id are
 * then handed to the database write. Three methods swap in a fixed system identity when the
 * username matches the pack number. Get_Customer_Serial and AllowActiveSystem apply the same pack
 * limits: one server, with client and Android counts capped by the pack's ClientCount and
 * AndroidCount.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Services;
using EllaRo;

namespace AllaVex
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class Service : System.Web.Services.WebService
    {
        /// <summary>
        /// Loads the database settings from Config.txt in the application's base directory. It
        /// returns true whenever Read_ConfigFile returns without throwing.
        /// </summary>
        [WebMethod]
        public bool Connect_To_WebService()
        {
            Customer_DataAccess.DataBase.Read_ConfigFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.txt"));
            return true;
        }

        /// <summary>
        /// Issues a serial for CustomerCode and returns it in dashed form, with Items set to the
        /// serial's decoded items; any failure returns a message and leaves Items unchanged.
        /// Get_Code_Objects splits the code into five parts. Every part must be non-empty,
        /// constdata must be "11" and the product code must be 12, 13 or 14. Those codes map to
        /// SystemType 0, 1 and 2 further down. The numbered stage suffix in each rejection tells
        /// the caller which check failed.
        /// </summary>
        [WebMethod]
        public string Get_Customer_Serial(string AdminMac, string Username, string Password,
            string CustomerCode, ref string Items)
        {
            string result = "";
            string agentId = "0";
            string adminAgentId = "0";
            ToolFuncs tl = new ToolFuncs();
            if (!DBExecuteCommand.DbInstance.Check_Connect_DB())
            {
                result = "اتصال به بانک اطلاعاتی برقرار نمی باشد.";
                return result;
            }
            DataTable dtAdmin = DBExecuteCommand.DbInstance.Pr_Select_AdminMacs(AdminMac);
            if (dtAdmin == null)
            {
                result = "دریافت اطلاعات سیستم شما با خطا مواجه شد.";
                return result;
            }
            if (dtAdmin.Rows.Count == 0)
            {
                result = "امکان تولید سریال از طریق این سیستم وجود ندارد.";
                return result;
            }
            // The admin row's Id is kept so the stored system record shows which machine issued
            // the serial.
            adminAgentId = dtAdmin.Rows[0]["Id"].ToString();

            // The plain password is hashed with Hash_TextString before it goes to the login
            // lookup.
            DataTable dtUser = DBExecuteCommand.DbInstance.Pr_LoginUser(Username, PublicFunctions.Funcs.Hash_TextString(Password));
            if (dtUser == null)
            {
                result = "دریافت اطلاعات کاربری شما با خطا مواجه شد.";
                return result;
            }
            if (dtUser.Rows.Count == 0)
            {
                result = "نام کاربری و یا رمز عبور اشتباه می باشد.";
                return result;
            }
            // Convert.ToBoolean on a string accepts only "True" or "False" in any case. Any other
            // stored value, such as "1", throws FormatException.
            if (!Convert.ToBoolean(dtUser.Rows[0]["IsActive"].ToString()))
            {
                result = "کاربری شما غیرفعال می باشد.";
                return result;
            }
            // Only users whose AgentId is "0" may issue serials; any user linked to an agent is
            // refused.
            if (dtUser.Rows[0]["AgentId"].ToString() != "0")
            {
                result = "کاربری شما مجوز تولید سریال فعالسازی ندارد.";
                return result;
            }
            agentId = dtUser.Rows[0]["Id"].ToString();

            string constdata = "";
            string customerPackNumber = "";
            string customerNationalCode = "";
            string customerProductCode = "";
            string customerSystemCode = "";

            // The parts are filled through ref; the check below rejects the code if any of them
            // came back empty.
            tl.Get_Code_Objects(CustomerCode, ref constdata, ref customerPackNumber, ref customerNationalCode,
                   ref customerProductCode, ref customerSystemCode);
            if (string.IsNullOrEmpty(constdata) || string.IsNullOrEmpty(customerPackNumber) ||
                string.IsNullOrEmpty(customerNationalCode) || string.IsNullOrEmpty(customerProductCode) ||
                string.IsNullOrEmpty(customerSystemCode))
            {
                result = "کد برنامه ارسال شده صحیح نمی باشد." + Environment.NewLine + "مرحله 1";
                return result;
            }
          
            if (constdata != "11")
            {
                result = "کد برنامه ارسال شده صحیح نمی باشد." + Environment.NewLine + "مرحله 2";
                return result;
            }
            if (customerProductCode != "12" && customerProductCode != "13" && customerProductCode != "14")
            {
                result = "کد برنامه ارسال شده صحیح نمی باشد." + Environment.NewLine + "مرحله 3";
                return result;
            }
            // The pack is looked up by the pack number taken from the code. A row whose
            // PersonPackId is "0" is treated the same as a missing pack.
            DataTable dtPerPack = DBExecuteCommand.DbInstance.Pr_Select_PackInfo_ForSerial(customerPackNumber);
            if (dtPerPack == null)
            {
                result = "دریافت اطلاعات بسته شماره " + customerPackNumber + "با خطا مواجه شد.";
                return result;
            }
            if (dtPerPack.Rows.Count == 0)
            {
                result = "بسته شماره " + customerPackNumber + " در سیستم وجود ندارد.";
                return result;
            }
            if (dtPerPack.Rows[0]["PersonPackId"].ToString() == "0")
            {
                result = "بسته شماره " + customerPackNumber + " در سیستم وجود ندارد.";
                return result;
            }
            // The national code in CustomerCode must equal the one stored for the pack as an exact
            // string match.
            if (dtPerPack.Rows[0]["NationalCode"].ToString() != customerNationalCode)
            {
                result = "کد ملی " + customerNationalCode + " با کد ملی ثبت شده در سیستم برای بسته شماره "
                    + customerPackNumber + " مغایرت دارد.";
                return result;
            }
            // An Android code needs the pack's Android column to be exactly "6". A network-client
            // code needs a ClientCount other than "0".
            if (customerProductCode == "14" && dtPerPack.Rows[0]["Android"].ToString() != "6")
            {
                result = "زیربسته سفارشگیر اندروید برای بسته شماره " + customerPackNumber + " فعال نمی باشد.";
                return result;
            }
            if (customerProductCode == "13" && dtPerPack.Rows[0]["ClientCount"].ToString() == "0")
            {
                result = "کلاینت شبکه برای بسته شماره " + customerPackNumber + " فعال نمی باشد.";
                return result;
            }

            //--------------------AllowSerial----------------------

            DataTable dtPackSystems = DBExecuteCommand.DbInstance.Pr_Select_PackSystems(
                dtPerPack.Rows[0]["PersonPackId"].ToString());
            if (dtPackSystems == null)
            {
                result = "دریافت اطلاعات سیستم های بسته شماره " + customerPackNumber + " با خطا مواجه شد.";
                return result;
            }

            // When the pack has no systems recorded yet, every limit check is skipped and the
            // serial is issued.
            if (dtPackSystems.Rows.Count > 0)
            {
                if (customerProductCode == "12")
                {
                    //سرور
                    //پگاه خودکار
                    DataRow[] dr = dtPackSystems.Select("SystemCode<>'" + EscapeFilterValue(customerSystemCode) + "' And SystemType=0");
                    // For a server, the request is refused if any server row with a different
                    // SystemCode exists. Asking again for the same server code passes.
                    // EscapeFilterValue keeps the code inside one quoted filter literal.
                    if (dr != null)
                    {
                        if (dr.Length > 0)
                        {
                            result = "سرور دیگری برای بسته شماره " + customerPackNumber + " فعال می باشد.";
                            return result;
                        }
                    }


                }
                else if (customerProductCode == "13")
                {
                    //کلاینت شبکه

                    DataRow[] drs = dtPackSystems.Select("SystemType=1");
                    if (drs != null)
                    {
                        if (drs.Length > 0)
                        {
                            // Example: with ClientCount 3 and three client rows already recorded,
                            // the limit is reached, and the request passes only if this SystemCode
                            // is one of those rows. With two rows it passes whatever the code. A
                            // non-numeric ClientCount makes Convert.ToInt32 throw.
                            if (drs.Length >= Convert.ToInt32(dtPerPack.Rows[0]["ClientCount"].ToString()))
                            {
                                DataRow[] drisit = dtPackSystems.Select("SystemCode='" + EscapeFilterValue(customerSystemCode) + "' And SystemType=1");
                                if (drisit == null || drisit.Length == 0)
                                {
                                    result = "برای بسته شماره " + customerPackNumber + " تعداد " + dtPerPack.Rows[0]["ClientCount"].ToString() + " کلاینت فعال می باشد.";
                                    return result;
                                }

                            }
                        }
                    }

                }
                else if (customerProductCode == "14")
                {
                    //سفارشگیر اندروید

                    DataRow[] drs = dtPackSystems.Select("SystemType=2");
                    if (drs != null)
                    {
                        if (drs.Length > 0)
                        {
                            // Same rule as for clients, measured against AndroidCount over the
                            // rows with SystemType 2.
                            if (drs.Length >= Convert.ToInt32(dtPerPack.Rows[0]["AndroidCount"].ToString()))
                            {
                                DataRow[] drisit = dtPackSystems.Select("SystemCode='" + EscapeFilterValue(customerSystemCode) + "' And SystemType=2");
                                if (drisit == null || drisit.Length == 0)
                                {
                                    result = "برای بسته شماره " + customerPackNumber + " تعداد " + dtPerPack.Rows[0]["AndroidCount"].ToString() + " سفارشگیر اندروید فعال می باشد.";
                                    return result;
                                }
                            }
                        }
                    }
                }
            }

            //-----------------AllowSerial-------------------------



            string serialData = dtPerPack.Rows[0]["SystemType"].ToString() + dtPerPack.Rows[0]["SMS"].ToString() + dtPerPack.Rows[0]["Analysis"].ToString() + dtPerPack.Rows[0]["Android"].ToString() + dtPerPack.Rows[0]["CustomerClub"].ToString();

            // serialData joins the pack's SystemType, SMS, Analysis, Android and CustomerClub
            // values in that order. CreateSerial combines them with CustomerCode, and an empty
            // result counts as failure.
            string serial = tl.CreateSerial(CustomerCode, serialData);

            if (string.IsNullOrEmpty(serial))
            {
                result = "تولید سریال فعالسازی برای بسته شماره " + customerPackNumber + " با خطا مواجه شد.";
                return result;
            }

            //SystemType=0 SERVER
            //SystemType=1 CLIENT
            //SystemType=2 Andriod

            string customerMachineSystemType = "0";
            // The product code becomes the stored machine type: 12 to 0 (server), 13 to 1
            // (client), 14 to 2 (Android).
            if (customerProductCode == "12")
                customerMachineSystemType = "0";
            else if (customerProductCode == "13")
                customerMachineSystemType = "1";
            else if (customerProductCode == "14")
                customerMachineSystemType = "2";
            else
                customerMachineSystemType = "3";


            bool blnInsUp = true;

            // The undashed serial is stored with the pack id, machine type, system code, user id
            // and admin id. The outcome is checked only after formatting, so Items is filled even
            // when storing fails.
            blnInsUp = DBExecuteCommand.DbInstance.Pr_InsUp_SystemInfo(dtPerPack.Rows[0]["PersonPackId"].ToString(),
                    CustomerCode, serial, customerMachineSystemType, customerSystemCode, agentId, adminAgentId);

            // The serial is cut into six groups of five characters joined by dashes, so it must be
            // at least 30 characters long. A shorter serial makes Substring throw
            // ArgumentOutOfRangeException.
            serial = serial.Substring(0, 5) + "-" + serial.Substring(5, 5) + "-" + serial.Substring(10, 5)
                   + "-" + serial.Substring(15, 5) + "-" + serial.Substring(20, 5) + "-" + serial.Substring(25, 5);
            // Get_Serial_Items receives the serial with the dashes removed again.
            Items = tl.Get_Serial_Items(serial.Replace("-", ""));
            result = serial;
            // A failed store replaces the serial in the return value with a message, although
            // Items has already been set.
            if (!blnInsUp)
                result = "ثبت اطلاعات سیستم برای بسته شماره " + customerPackNumber + " با خطا مواجه شد.";


            return result;
        }

        /// <summary>
        /// Entry point for callers without admin credentials. When Username equals the pack number
        /// parsed from CustomerCode, the call goes to Get_Customer_Serial under a fixed MAC and
        /// system account, so all of its checks still apply. Otherwise Items stays "" and a message
        /// is returned. An empty Username matches when parsing leaves the pack number empty, but
        /// Get_Customer_Serial then rejects the empty part at stage 1.
        /// </summary>
        [WebMethod]
        public string Get_System_Serial(string Username, string Password, string CustomerCode, ref string Items)
        {
            Items = "";
            ToolFuncs tl = new ToolFuncs();
            string constdata = "";
            string customerPackNumber = "";
            string customerNationalCode = "";
            string customerProductCode = "";
            string customerSystemCode = "";

            tl.Get_Code_Objects(CustomerCode, ref constdata, ref customerPackNumber, ref customerNationalCode,
                   ref customerProductCode, ref customerSystemCode);

            string AdminMac = "";
            if (Username == customerPackNumber)
            {
                AdminMac = "005056089B8B";
                Username = "System";
                Password = "SYSTEM_PASSWORD_PLACEHOLDER";
                return Get_Customer_Serial(AdminMac, Username, Password, CustomerCode, ref Items);
            }

            return "اطلاعات دریافت شده صحیح نمی باشد.";
        }

        /// <summary>
        /// Reports a system's state as "error", "inactive" or "active" for results -1, 0 and 1, and
        /// "unknown" for any other value. The version has its dots and spaces removed, so "2.1 5"
        /// becomes "215". A null Version throws. -1 is passed as the system type.
        /// </summary>
        [WebMethod]
        public string Check_System_State(string PackId, string SystemCode, string Version)
        {
            Version = Version.Replace(".", "").Replace(" ", "");
            
            int blnCheckState = DBExecuteCommand.DbInstance.Pr_Check_SystemState(PackId, SystemCode, -1,Version);
            
            if (blnCheckState == -1)
                return "error";
            if (blnCheckState == 0)
                return "inactive";
            if (blnCheckState==1)
            return "active";
            return "unknown";
        }

        /// <summary>
        /// Same as Check_System_State, except that the caller's SystemType is passed instead of -1.
        /// </summary>
        [WebMethod]
        public string Check_System_State_Final(string PackId, string SystemCode, int SystemType, string Version)
        {
            Version = Version.Replace(".", "").Replace(" ", "");

            int blnCheckState = DBExecuteCommand.DbInstance.Pr_Check_SystemState(PackId, SystemCode, SystemType, Version);

            if (blnCheckState == -1)
                return "error";
            if (blnCheckState == 0)
                return "inactive";
            if (blnCheckState == 1)
                return "active";
            return "unknown";
        }

        /// <summary>
        /// Returns false only when the procedure returns "0"; any other result, including null, is
        /// reported as true.
        /// </summary>
        [WebMethod]
        public bool InActive_System(string PackId, string SystemCode)
        {
            string blnInActive = DBExecuteCommand.DbInstance.Pr_InActive_System(PackId, SystemCode);
            if (blnInActive == "0")
                return false;
            return true;
        }


        /// <summary>
        /// Activates a system without a login. AllowActiveSystem returns an empty string when the
        /// pack's limits allow the activation, and otherwise that message is returned as is. On
        /// success the return value is ""; a "0" from the activation procedure becomes an error
        /// message.
        /// </summary>
        [WebMethod]
        public string Active_System(string PackNumber, string SystemCode, int SystemType)
        {
            string forbiden = AllowActiveSystem(PackNumber, SystemCode, SystemType);
            if (string.IsNullOrEmpty(forbiden))
            {
                string result = DBExecuteCommand.DbInstance.Pr_Active_System_BySystemInfo(PackNumber, SystemCode, SystemType);
                if (result == "0") return "فعالسازی سیستم با خطا مواجه شد.";
                else
                    return "";
            }

            return forbiden;
        }

        /// <summary>
        /// Deactivates a system after the shared login gate and returns "" on success or a message.
        /// When Username equals both PackNumber and Password, the fixed system MAC and account are
        /// used instead. Here that swap happens after the connection check.
        /// </summary>
        [WebMethod]
        public string DeActive_System(string AdminMac, string Username, string Password, string PackNumber, string SystemCode)
        {
            string result = "";
            string agentId = "0";
            string adminAgentId = "0";
            if (!DBExecuteCommand.DbInstance.Check_Connect_DB())
            {
                result = "اتصال به بانک اطلاعاتی برقرار نمی باشد.";
                return result;
            }

            if (Username == PackNumber && Username == Password)
            {
                AdminMac = "005056089B8B";
                Username = "System";
                Password = "SYSTEM_PASSWORD_PLACEHOLDER";
            }


            DataTable dtAdmin = DBExecuteCommand.DbInstance.Pr_Select_AdminMacs(AdminMac);
            if (dtAdmin == null)
            {
                result = "دریافت اطلاعات سیستم شما با خطا مواجه شد.";
                return result;
            }
            if (dtAdmin.Rows.Count == 0)
            {
                result = "امکان غیرفعالسازی از طریق این سیستم وجود ندارد.";
                return result;
            }
            adminAgentId = dtAdmin.Rows[0]["Id"].ToString();

            DataTable dtUser = DBExecuteCommand.DbInstance.Pr_LoginUser(Username, PublicFunctions.Funcs.Hash_TextString(Password));
            if (dtUser == null)
            {
                result = "دریافت اطلاعات کاربری شما با خطا مواجه شد.";
                return result;
            }
            if (dtUser.Rows.Count == 0)
            {
                result = "نام کاربری و یا رمز عبور اشتباه می باشد.";
                return result;
            }
            if (!Convert.ToBoolean(dtUser.Rows[0]["IsActive"].ToString()))
            {
                result = "کاربری شما غیرفعال می باشد.";
                return result;
            }
            if (dtUser.Rows[0]["AgentId"].ToString() != "0")
            {
                result = "کاربری شما مجوز غیرفعالسازی را ندارد.";
                return result;
            }
            agentId = dtUser.Rows[0]["Id"].ToString();

            // A null or empty result counts as failure. A PackNumber of "0" in the first row means
            // the identifier sent was not found.
            DataTable dtResult = DBExecuteCommand.DbInstance.Pr_DeActive_System(PackNumber, SystemCode, agentId, adminAgentId);
            if (dtResult == null || dtResult.Rows.Count == 0)
            {
                result = "غیرفعالسازی سیستم با خطا مواجه شد.";
                return result;
            }
            else
            {
                if (dtResult.Rows[0]["PackNumber"].ToString() == "0")
                {
                    result = "شماره شناسایی ارسال شده وجود ندارد.";
                    return result;

                }
            }
            return result;
        }

        /// <summary>
        /// Activates a system from a four-part Code and returns its serial through Serial; the
        /// return value is "" on success or a message. Split_Codes must succeed, and the parts must
        /// be 4, 12, 1 and 1 characters long. The product part must be "2" and the type part 0, 1
        /// or 2. The same login gate and system-account swap apply. Serial is set only after the
        /// activation write succeeds.
        /// </summary>
        [WebMethod]
        public string Get_ActivateSerial_BySystemCode(string AdminMac, string Username, string Password, string Code, ref string Serial)
        {
            Serial = "";
            string result = "";
            string agentId = "0";
            string adminAgentId = "0";
            ToolFuncs tl = new ToolFuncs();
            string packNumber = "";
            string nationalCode = "";
            string productCode = "";
            string systemType = "";

            if (!tl.Split_Codes(Code, ref packNumber, ref nationalCode, ref productCode, ref systemType))
            {
                result = "شماره شناسایی ارسال شده صحیح نمی باشد." + Environment.NewLine + "مرحله 1";
                return result;
            }

            // Example: pack "1234", a 12-character national code, product "2" and type "1" pass
            // stage 2, and then stages 3 and 4.
            if (!(packNumber.Length == 4 && nationalCode.Length == 12 && productCode.Length == 1) || !(systemType.Length == 1))
            {
                result = "شماره شناسایی ارسال شده صحیح نمی باشد." + Environment.NewLine + "مرحله 2";
                return result;
            }

            if (productCode != "2")
            {
                result = "شماره شناسایی ارسال شده صحیح نمی باشد." + Environment.NewLine + "مرحله 3";
                return result;
            }

            if (systemType != "0" && systemType != "1" && systemType != "2")
            {
                result = "شماره شناسایی ارسال شده صحیح نمی باشد." + Environment.NewLine + "مرحله 4";
                return result;
            }

            // Here the system-account swap runs before the connection check, unlike in
            // DeActive_System.
            if (Username == packNumber && Username == Password)
            {
                AdminMac = "005056089B8B";
                Username = "System";
                Password = "SYSTEM_PASSWORD_PLACEHOLDER";
            }

            if (!DBExecuteCommand.DbInstance.Check_Connect_DB())
            {
                result = "اتصال به بانک اطلاعاتی برقرار نمی باشد.";
                return result;
            }
            DataTable dtAdmin = DBExecuteCommand.DbInstance.Pr_Select_AdminMacs(AdminMac);
            if (dtAdmin == null)
            {
                result = "دریافت اطلاعات سیستم شما با خطا مواجه شد.";
                return result;
            }
            if (dtAdmin.Rows.Count == 0)
            {
                result = "امکان فعالسازی از طریق این سیستم وجود ندارد.";
                return result;
            }
            adminAgentId = dtAdmin.Rows[0]["Id"].ToString();

            DataTable dtUser = DBExecuteCommand.DbInstance.Pr_LoginUser(Username, PublicFunctions.Funcs.Hash_TextString(Password));
            if (dtUser == null)
            {
                result = "دریافت اطلاعات کاربری شما با خطا مواجه شد.";
                return result;
            }
            if (dtUser.Rows.Count == 0)
            {
                result = "نام کاربری و یا رمز عبور اشتباه می باشد.";
                return result;
            }
            if (!Convert.ToBoolean(dtUser.Rows[0]["IsActive"].ToString()))
            {
                result = "کاربری شما غیرفعال می باشد.";
                return result;
            }
            if (dtUser.Rows[0]["AgentId"].ToString() != "0")
            {
                result = "کاربری شما مجوز فعالسازی را ندارد.";
                return result;
            }
            agentId = dtUser.Rows[0]["Id"].ToString();


            // The activation serial is derived from the pack number, the national code and the
            // current server time.
            string strActiveSerial = tl.Get_ActivationSerialBySystemCode(packNumber, nationalCode, DateTime.Now);

            // Only a 20-character result counts as a valid serial; any other length is reported as
            // a generation failure.
            if (strActiveSerial.Length == 20)
            {
                // The national code is passed in the position that Active_System fills with
                // SystemCode, and AllowActiveSystem's limits are not applied on this path.
                string resultActive = DBExecuteCommand.DbInstance.Pr_Active_System_BySystemInfo(packNumber, nationalCode,
                    Convert.ToInt32(systemType));
                if (resultActive == "0")
                {
                    result = "فعالسازی سیستم با خطا مواجه شد.";
                    return result;
                }
                Serial = strActiveSerial;
                return result;
            }
            else result = "تولید سریال فعالسازی با خطا مواجه شد.";

            return result;
        }

        #region PrivateMethods

        /// <summary>
        /// Doubles single quotes so the value stays a single string literal in a DataTable.Select
        /// filter. For example, a'b becomes a''b. A null value passes through, and concatenating it
        /// yields an empty literal ''.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Applies the same pack checks as Get_Customer_Serial, but keyed by SystemType 0, 1 or 2
        /// and without the national-code check. Returns "" when activation is allowed and a message
        /// otherwise. Any other SystemType skips the limit checks.
        /// </summary>
        private string AllowActiveSystem(string PackNumber, string SystemCode, int SystemType)
        {
            string result="";
            DataTable dtPerPack= DBExecuteCommand.DbInstance.Pr_Select_PackInfo_ForSerial(PackNumber);
            if (dtPerPack == null)
            {
                result = "دریافت اطلاعات بسته شماره " + PackNumber + "با خطا مواجه شد.";
                return result;
            }
            if (dtPerPack.Rows.Count == 0)
            {
                result = "بسته شماره " + PackNumber + " در سیستم وجود ندارد.";
                return result;
            }
            if (dtPerPack.Rows[0]["PersonPackId"].ToString() == "0")
            {
                result = "بسته شماره " + PackNumber + " در سیستم وجود ندارد.";
                return result;
            }
            if (SystemType == 2 && dtPerPack.Rows[0]["Android"].ToString() != "6")
            {
                result = "زیربسته سفارشگیر اندروید برای بسته شماره " + PackNumber + " فعال نمی باشد.";
                return result;
            }
            if (SystemType == 1 && dtPerPack.Rows[0]["ClientCount"].ToString()=="0")
            {
                result = "کلاینت شبکه برای بسته شماره " + PackNumber + " فعال نمی باشد.";
                return result;
            }
                DataTable dtPackSystems= DBExecuteCommand.DbInstance.Pr_Select_PackSystems(dtPerPack.Rows[0]["PersonPackId"].ToString());
                if (dtPackSystems == null)
                {
                    result = "دریافت اطلاعات سیستم های بسته شماره " + PackNumber + " با خطا مواجه شد.";
                    return result;
                }
                
                    if (dtPackSystems.Rows.Count > 0)
                    {
                        if (SystemType == 0)
                        {
                            //سرور
                            //پگاه خودکار
                            DataRow[] dr = dtPackSystems.Select("SystemCode<>'" + EscapeFilterValue(SystemCode) + "' And SystemType=0");
                            if (dr != null)
                            {
                                if (dr.Length > 0)
                                {
                                    result = "سرور دیگری برای بسته شماره " + PackNumber + " فعال می باشد.";
                                    return result;
                                }
                            }


                        }
                        else if (SystemType == 1)
                        {
                            //کلاینت شبکه

                            DataRow[] drs = dtPackSystems.Select("SystemType=1");
                            if (drs != null)
                            {
                                if (drs.Length > 0)
                                {
                                    // Reaching ClientCount blocks only new system codes; a code
                                    // already among the client rows is let through, so a client
                                    // can be re-activated.
                                    if (drs.Length >= Convert.ToInt32(dtPerPack.Rows[0]["ClientCount"].ToString())) 
                                    {
                                        DataRow[] drisit = dtPackSystems.Select("SystemCode='" + EscapeFilterValue(SystemCode) + "' And SystemType=1");
                                        if (drisit == null || drisit.Length == 0)
                                        {
                                            result = "برای بسته شماره " + PackNumber + " تعداد " + dtPerPack.Rows[0]["ClientCount"].ToString() + " کلاینت فعال می باشد.";
                                            return result;
                                        }
                                        
                                    }
                                }
                            }

                        }
                        else if (SystemType == 2)
                        {
                            //سفارشگیر اندروید

                            DataRow[] drs = dtPackSystems.Select("SystemType=2");
                            if (drs != null)
                            {
                                if (drs.Length > 0)
                                {
                                    // Same count rule against AndroidCount. A non-numeric
                                    // AndroidCount makes Convert.ToInt32 throw, and nothing in
                                    // this method catches it.
                                    if (drs.Length >= Convert.ToInt32(dtPerPack.Rows[0]["AndroidCount"].ToString())) 
                                    {
                                        DataRow[] drisit = dtPackSystems.Select("SystemCode='" + EscapeFilterValue(SystemCode) + "' And SystemType=2");
                                        if(drisit==null || drisit.Length==0)
                                        {
                                            result = "برای بسته شماره " + PackNumber + " تعداد " + dtPerPack.Rows[0]["AndroidCount"].ToString() + " سفارشگیر اندروید فعال می باشد.";
                                            return result;

                                        }
                                        
                                    }
                                }
                            }
                        }
                    }
                
            
           return result;
        }

        #endregion
    }
}
