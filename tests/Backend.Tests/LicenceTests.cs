using AllaVex;
using EllaRo;
using Funcs = PublicFunctions.Funcs;
using Xunit;

namespace Backend.Tests
{
    // Licence serials, activation, heartbeat and deactivation through Service as the host calls it.
    [Collection("back end")]
    public class LicenceTests
    {
        readonly BackEnd be;
        readonly Service svc = new Service();
        readonly ToolFuncs tl = new ToolFuncs();
        /// <summary>
        /// The machine staff requests come from. Requests from any other machine, such as
        /// "AAAAAAAAAAAA", are refused.
        /// </summary>
        const string Mac = "005056089B8B";

        public LicenceTests(BackEnd be)
        {
            this.be = be;
            // Staff (AgentId 0), an agent (AgentId 5) and an inactive user. Passwords are stored
            // as Hash_TextString hashes, so the service compares hashes.
            be.Sql("BradetoCustomers", @"IF NOT EXISTS (SELECT 1 FROM Users WHERE Username = N'staff')
                BEGIN
                INSERT INTO Users (Username, Password, AgentId, IsActive) VALUES (N'staff', @staff, 0, 1);
                INSERT INTO Users (Username, Password, AgentId, IsActive) VALUES (N'agent', @agent, 5, 1);
                INSERT INTO Users (Username, Password, AgentId, IsActive) VALUES (N'off', @off, 0, 0);
                END
                SELECT 1;", "@staff", Funcs.Hash_TextString("staff-pass"), "@agent", Funcs.Hash_TextString("agent-pass"), "@off", Funcs.Hash_TextString("off-pass"));
        }

        // a customer with a pack: one client and one Android system allowed
        void Pack(string pack, string nationalCode, int clients = 1)
        {
            // Not guarded: each test must use a pack number no other test uses, or the pack is
            // inserted twice.
            be.Sql("BradetoCustomers", @"INSERT INTO Persons (FullName, NationalCode, Mobile) VALUES (@name, @nationalCode, N'09120000000');
                INSERT INTO PersonPacks (PersonId, PackNumber, SystemType, SMS, Analysis, Android, CustomerClub, ClientCount, AndroidCount)
                VALUES (SCOPE_IDENTITY(), @pack, 1, 2, 5, 6, 9, @clients, 1);
                SELECT 1;", "@name", "مشتری " + pack, "@nationalCode", nationalCode, "@pack", long.Parse(pack), "@clients", clients);
        }

        string Code(string pack, string nationalCode, string type, string mac) => tl.Create_Code("11", pack, nationalCode, type, mac);

        /// <summary>
        /// Drops the returned module list; tests that check it call the service directly.
        /// </summary>
        string Serial(string user, string pass, string code, string mac = Mac)
        {
            string items = "";
            return svc.Get_Customer_Serial(mac, user, pass, code, ref items);
        }

        [Fact]
        public void Staff_gets_a_serial_that_is_recorded_and_the_heartbeat_follows_deactivation()
        {
            Pack("2101", "1111111111");
            string code = Code("2101", "1111111111", "12", "001122334455");
            string items = "";
            string serial = svc.Get_Customer_Serial(Mac, "staff", "staff-pass", code, ref items);
            // Six groups of five digits.
            Assert.Matches("^[0-9]{5}(-[0-9]{5}){5}$", serial);
            Assert.True(tl.Check_Serial(code, serial));
            // The five module values Pack inserts, in column order: 1, 2, 5, 6, 9.
            Assert.Equal("12569", items);
            var row = be.Sql("BradetoCustomers", "SELECT s.Serial, s.SystemType, s.IsActive FROM PackSystems s JOIN PersonPacks p ON p.Id = s.PersonPackId WHERE p.PackNumber = 2101").Rows[0];
            // The serial is stored without hyphens. A type "12" code is recorded as SystemType 0.
            Assert.Equal(serial.Replace("-", ""), row["Serial"]);
            Assert.Equal(0, row["SystemType"]);

            Assert.Equal("active", svc.Check_System_State("2101", "001122334455", "1.0.2"));
            // An empty string means the deactivation succeeded.
            Assert.Equal("", svc.DeActive_System(Mac, "staff", "staff-pass", "2101", "001122334455"));
            Assert.Equal("inactive", svc.Check_System_State_Final("2101", "001122334455", 0, "1.0.2"));
            // A machine never registered for the pack also reads as inactive.
            Assert.Equal("inactive", svc.Check_System_State("2101", "999999999999", "1.0"));
        }

        [Fact]
        public void Client_self_service_serial_uses_the_pack_number_as_user()
        {
            Pack("2102", "2222222222");
            string code = Code("2102", "2222222222", "13", "001122334466");
            string items = "";
            // The pack number stands in for the user and the password is not checked. An unknown
            // pack is refused.
            Assert.Matches("^[0-9]{5}(-[0-9]{5}){5}$", svc.Get_System_Serial("2102", "anything", code, ref items));
            Assert.Equal("12569", items);
            Assert.Equal("اطلاعات دریافت شده صحیح نمی باشد.", svc.Get_System_Serial("9999", "anything", code, ref items));
        }

        [Fact]
        public void Activation_serial_activates_the_system_and_InActive_System_stops_it()
        {
            Pack("2103", "3333333333");
            string request = tl.Merge_Codes("2103", "123456789012", "2", "1");
            string serial = "";
            Assert.Equal("", svc.Get_ActivateSerial_BySystemCode(Mac, "staff", "staff-pass", request, ref serial));
            System.DateTime when = default;
            string code = "", pack = "";
            // The activation serial carries the pack and the system code derived from the machine
            // id.
            Assert.True(tl.Check_ActivateSerial(serial, ref when, ref code, ref pack));
            Assert.Equal("2103", pack);
            Assert.Equal(tl.Get_SystemCode_ForActivate("123456789012"), code);
            Assert.Equal("active", svc.Check_System_State_Final("2103", "123456789012", 1, "1"));

            Assert.True(svc.InActive_System("2103", "123456789012"));
            Assert.Equal("inactive", svc.Check_System_State("2103", "123456789012", "1"));
            // Returns false when the machine has no row for the pack.
            Assert.False(svc.InActive_System("2103", "000000000000"));
            Assert.Equal("", svc.Active_System("2103", "123456789012", 1));
            Assert.Equal("active", svc.Check_System_State("2103", "123456789012", "1"));
            // the same machine registered as Android too: the heartbeat takes its active row
            Assert.True(svc.InActive_System("2103", "123456789012"));
            Assert.Equal("", svc.Active_System("2103", "123456789012", 2));
            Assert.Equal("active", svc.Check_System_State("2103", "123456789012", "1"));
        }

        [Fact]
        public void Serial_is_refused_to_unknown_machines_and_wrong_or_unauthorised_staff()
        {
            Pack("2104", "4444444444");
            string code = Code("2104", "4444444444", "12", "001122334477");
            // Each call fails one check in turn: machine, password, active user, then permission.
            // The agent user has no right to serials, deactivation or activation.
            Assert.Equal("امکان تولید سریال از طریق این سیستم وجود ندارد.", Serial("staff", "staff-pass", code, "AAAAAAAAAAAA"));
            Assert.Equal("نام کاربری و یا رمز عبور اشتباه می باشد.", Serial("staff", "wrong", code));
            Assert.Equal("کاربری شما غیرفعال می باشد.", Serial("off", "off-pass", code));
            Assert.Equal("کاربری شما مجوز تولید سریال فعالسازی ندارد.", Serial("agent", "agent-pass", code));
            Assert.Equal("کاربری شما مجوز غیرفعالسازی را ندارد.", svc.DeActive_System(Mac, "agent", "agent-pass", "2104", "001122334477"));
            string activation = "";
            string request = tl.Merge_Codes("2104", "001122334477", "2", "0");
            Assert.Equal("امکان فعالسازی از طریق این سیستم وجود ندارد.", svc.Get_ActivateSerial_BySystemCode("AAAAAAAAAAAA", "staff", "staff-pass", request, ref activation));
            Assert.Equal("کاربری شما مجوز فعالسازی را ندارد.", svc.Get_ActivateSerial_BySystemCode(Mac, "agent", "agent-pass", request, ref activation));
            // A refused activation leaves the output empty and records no system.
            Assert.Equal("", activation);
            Assert.Equal(0, be.Sql("BradetoCustomers", "SELECT Id FROM PackSystems WHERE SystemCode = N'001122334477'").Rows.Count);
        }

        [Fact]
        public void Serial_is_refused_for_malformed_codes_unknown_packs_and_other_national_codes()
        {
            Pack("2105", "5555555555");
            // A malformed code names the failing check's stage: the five-digit code fails at stage
            // 1, type "15" at stage 3.
            Assert.StartsWith("کد برنامه ارسال شده صحیح نمی باشد." + System.Environment.NewLine + "مرحله 1", Serial("staff", "staff-pass", "12345"));
            Assert.EndsWith("مرحله 3", Serial("staff", "staff-pass", Code("2105", "5555555555", "15", "001122334488")));
            // The messages embed the pack and national code that were sent.
            Assert.Equal("بسته شماره 2199 در سیستم وجود ندارد.", Serial("staff", "staff-pass", Code("2199", "5555555555", "12", "001122334488")));
            Assert.Equal("کد ملی 5555555556 با کد ملی ثبت شده در سیستم برای بسته شماره 2105 مغایرت دارد.",
                Serial("staff", "staff-pass", Code("2105", "5555555556", "12", "001122334488")));
            string serial = "";
            Assert.EndsWith("مرحله 3", svc.Get_ActivateSerial_BySystemCode(Mac, "staff", "staff-pass", tl.Merge_Codes("2105", "123456789012", "3", "1"), ref serial));
            // Deactivating a machine the pack does not have is reported, not ignored.
            Assert.Equal("شماره شناسایی ارسال شده وجود ندارد.", svc.DeActive_System(Mac, "staff", "staff-pass", "2105", "000000000001"));
        }

        [Fact]
        public void Pack_limits_allow_one_server_and_the_client_count()
        {
            Pack("2106", "6666666666", clients: 1);
            // Type "12" codes count against the one-server limit; a second server machine is
            // refused.
            Assert.Matches("^[0-9-]{35}$", Serial("staff", "staff-pass", Code("2106", "6666666666", "12", "100000000001")));
            Assert.Equal("سرور دیگری برای بسته شماره 2106 فعال می باشد.", Serial("staff", "staff-pass", Code("2106", "6666666666", "12", "100000000002")));
            // Type "13" codes count against ClientCount, which is 1 here.
            Assert.Matches("^[0-9-]{35}$", Serial("staff", "staff-pass", Code("2106", "6666666666", "13", "200000000001")));
            // the same client again is allowed, a second one is not, until the first is deactivated
            Assert.Matches("^[0-9-]{35}$", Serial("staff", "staff-pass", Code("2106", "6666666666", "13", "200000000001")));
            Assert.Equal("برای بسته شماره 2106 تعداد 1 کلاینت فعال می باشد.", Serial("staff", "staff-pass", Code("2106", "6666666666", "13", "200000000002")));
            // Active_System enforces the same client limit.
            Assert.Equal("برای بسته شماره 2106 تعداد 1 کلاینت فعال می باشد.", svc.Active_System("2106", "200000000002", 1));
            // The pack number in place of machine, user and password deactivates the pack's own
            // client.
            Assert.Equal("", svc.DeActive_System("2106", "2106", "2106", "2106", "200000000001"));
            Assert.Matches("^[0-9-]{35}$", Serial("staff", "staff-pass", Code("2106", "6666666666", "13", "200000000002")));
        }
    }
}
