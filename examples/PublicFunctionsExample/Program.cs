// Calls the helpers of PublicFunctions that the web app does not call, on input it makes itself,
// and prints what they compute: the SMS text and number helpers, Encrypt_Decrypt and CryptoHelper,
// the Persian calendar, the firewall rules (through the WindowsFirewallHelper stand-in, whose rules
// file this example writes) and the font check and install (which reports "-1": no COM here).
using System;
using System.Collections.Generic;
using System.IO;
using PublicFunctions;

namespace PublicFunctionsExample
{
    public static class Program
    {
        public static void Main()
        {
            string text = "سلام، سفارش شما آماده است.";
            Console.WriteLine($"SMS \"{text}\": unicode {SMS_Funcs.IsUnicode(text)}, parts {SMS_Funcs.GetSMSLength(text)}");
            Console.WriteLine($"SMS \"Your order is ready\": unicode {SMS_Funcs.IsUnicode("Your order is ready")}, parts {SMS_Funcs.GetSMSLength("Your order is ready")}");
            // Three numbers joined by '-': one in Persian digits, one landline with its area code,
            // and one mobile without its leading zero.
            string phones = "۰۹۱۲۱۲۳۴۵۶۷-02188776655-9351112233";
            Console.WriteLine($"Mobiles in {phones}: {string.Join(", ", SMS_Funcs.Get_Mobiles_FromPhones(phones))}");
            Console.WriteLine($"Fixed mobiles: {SMS_Funcs.Fixed_Mobiles("09121234567,9351112233")}; for sending: {SMS_Funcs.Fixed_Mobiles_ForSendSMS("09121234567,9351112233")}");
            // Arguments passed by ref must be assigned before the call, hence the empty strings.
            string phone = "", mobile = "";
            SMS_Funcs.Split_Phone_Mobile("02188776655-09121234567", ref phone, ref mobile);
            Console.WriteLine($"Split: phone {phone}, mobile {mobile}; checked phone: {SMS_Funcs.Check_Phone("88776655")}");
            Console.WriteLine($"Line numbers: {string.Join(", ", SMS_Funcs.Fixed_LineNumber("3000123"))}");

            string secret = Encrypt_Decrypt.Encrypt("pack 1234");
            Console.WriteLine($"Encrypt_Decrypt: {secret} -> {Encrypt_Decrypt.Decrypt(secret)}");
            // Hash and DeHash must be given the same key, which is built here from a national code
            // and a pack number.
            string key = Funcs.Create_PrivateKey("0012345678", "1234");
            string hashed = CryptoHelper.Hash("sms-password", key);
            Console.WriteLine($"CryptoHelper: {hashed.Length} characters -> {CryptoHelper.DeHash(hashed, key)}");

            var today = new DateTime(2025, 3, 20);
            // Esfand has 30 days in 1403, a Persian leap year, and 29 in 1402.
            Console.WriteLine($"Persian date of {today:yyyy-MM-dd}: {DateFunctions.Convert_Miladi_To_Shamsi(today, 1)}; days in Esfand 1403: {DateFunctions.CountDay_OfMonth(1403, 12)}, in Esfand 1402: {DateFunctions.CountDay_OfMonth(1402, 12)}");

            // The rules file is written and its path set in FIREWALL_RULES_FILE before either
            // call, so both calls see it. Only SqlServer is listed, as an inbound rule, and the
            // second name also holds a space.
            string rules = Path.Combine(Path.GetTempPath(), "example-firewall-rules.txt");
            File.WriteAllText(rules, "SqlServer\tInbound\n");
            Environment.SetEnvironmentVariable("FIREWALL_RULES_FILE", rules);
            Console.WriteLine($"Firewall port rule SqlServer (listed): \"{FirewallFuncs.Add_PortToFirewall("1433", "SqlServer", "in")}\"");
            Console.WriteLine($"Firewall port rule Bad Name: \"{FirewallFuncs.Add_PortToFirewall("1433", "Bad Name", "in")}\"");

            string fontsDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Fonts");
            Directory.CreateDirectory(fontsDir);
            // CreateDirectory does nothing when Fonts already exists. The empty .ttf leaves one
            // file in that folder before the check runs.
            File.WriteAllText(Path.Combine(fontsDir, "B Yekan.ttf"), "");
            string message = "";
            // Both are passed by ref, so they must be set first. Install_Fonts is then handed the
            // list that the check filled.
            var missing = new List<Fonts_Items>();
            int state = FontFuncs.Check_Fonts(ref message, ref missing);
            Console.WriteLine($"Font check: {state} {message} ({missing.Count} to install)");
            Console.WriteLine($"Font install: \"{FontFuncs.Install_Fonts(missing)}\"");
        }
    }
}
