using System;
using System.IO;
using PublicFunctions;
using Xunit;

namespace Backend.Tests
{
    // The helper libraries' own jobs that the web app does not reach (PublicFunctions, EllaRo.Funcs).
    public class LibraryTests
    {
        [Fact]
        public void Persian_months_have_the_calendar_lengths_the_sales_reports_rest_on()
        {
            Assert.Equal(31, DateFunctions.CountDay_OfMonth(1403, 1));
            Assert.Equal(30, DateFunctions.CountDay_OfMonth(1403, 7));
            Assert.Equal(30, DateFunctions.CountDay_OfMonth(1403, 12));
            Assert.Equal(29, DateFunctions.CountDay_OfMonth(1402, 12));
        }

        [Fact]
        public void Gregorian_date_strings_turn_Persian_and_malformed_ones_give_no_date()
        {
            Assert.Equal("01/01/1404", DateFunctions.ConvertDateFromString("2025-03-21"));
            Assert.Equal("", DateFunctions.ConvertDateFromString("2025-02-30"));
            Assert.Equal("", DateFunctions.ConvertDateFromString("2025-3"));
        }

        [Fact]
        public void SMS_helpers_find_mobiles_and_count_parts()
        {
            Assert.Equal(new[] { "9121234567", "9351112233" }, SMS_Funcs.Get_Mobiles_FromPhones("۰۹۱۲۱۲۳۴۵۶۷-02188776655-00989351112233-09121234567").ToArray());
            Assert.Equal(1, SMS_Funcs.GetSMSLength(new string('ب', 70)));
            Assert.Equal(2, SMS_Funcs.GetSMSLength(new string('ب', 71)));
            Assert.Equal(2, SMS_Funcs.GetSMSLength(new string('a', 161)));
            Assert.Equal("123", Funcs.MakeEnglishNumbers("۱٢3"));
        }

        [Fact]
        public void Texts_and_SMS_passwords_decrypt_only_with_their_key()
        {
            Assert.Equal("pack 1234", Encrypt_Decrypt.Decrypt(Encrypt_Decrypt.Encrypt("pack 1234")));
            string hashed = CryptoHelper.Hash("sms-password", Funcs.Create_PrivateKey("0012345678", "1234"));
            Assert.Equal("sms-password", CryptoHelper.DeHash(hashed, Funcs.Create_PrivateKey("0012345678", "1234")));
            Assert.ThrowsAny<Exception>(() => CryptoHelper.DeHash(hashed, Funcs.Create_PrivateKey("0012345678", "1235")));
        }

        [Fact]
        public void Firewall_rules_already_listed_are_kept_and_unsafe_names_refused()
        {
            string rules = Path.GetTempFileName();
            File.WriteAllText(rules, "SqlServer\tInbound\nReports\tOutbound\n");
            Environment.SetEnvironmentVariable("FIREWALL_RULES_FILE", rules);
            Assert.Equal("ok", FirewallFuncs.Add_PortToFirewall("1433", "SqlServer", "IN"));
            Assert.Equal("ok", FirewallFuncs.Add_PortToFirewall("80", "Reports", "out"));
            Assert.Equal("Invalid port, name or direction.", FirewallFuncs.Add_PortToFirewall("1433", "Sql&Server", "in"));
            Assert.Equal("Invalid name or path.", FirewallFuncs.Add_ProgramToFirewall("/opt/app\"x", "App"));
        }

        [Fact]
        public void Older_system_code_and_serial_check_each_other()
        {
            var f = new EllaRo.Funcs();
            string code = f.Create_System_Code("15", "1234", "0012345678", "12", "DISK-SERIAL-1", "BD");
            string serial = f.Create_Serial(code, "0246813579");
            Assert.True(f.Check_Code_And_Serial(code, serial));
            Assert.Equal("0246813579", f.Get_Serial_Items(serial));
            Assert.False(f.Check_Code_And_Serial(f.Create_System_Code("15", "1234", "0012345679", "12", "DISK-SERIAL-1", "BD"), serial));
            Assert.Equal("", f.Create_System_Code("15", "123", "0012345678", "12", "DISK-SERIAL-1", "BD"));
            Assert.Equal(35, f.Create_ActivationSerial("11", "1234", "0012345678", code, "024681357902468").Length);
        }
    }
}
