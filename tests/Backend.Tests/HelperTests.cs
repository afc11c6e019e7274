using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AllaVex.Classes;
using AllaVex.Classes.SendFactor;
using Customer_DataAccess.DataProviders.SendFactor;
using PublicFunctions;
using Xunit;

namespace Backend.Tests
{
    // The web app's helpers that no page calls: invoice payment links (FactorFunc) and SMS sub-accounts
    // (RalvirioWebServiceFuncs), against the running back end's database and SMS panel stand-in.
    [Collection("back end")]
    public class HelperTests
    {
        /// <summary>
        /// Every test in the "back end" collection shares this fixture and its database, so xUnit
        /// runs them one at a time and rows written by one test are still there in the next.
        /// </summary>
        readonly BackEnd be;
        readonly RalvirioWebServiceFuncs sms = new RalvirioWebServiceFuncs();

        public HelperTests(BackEnd be)
        {
            this.be = be;
            sms.RalvirioService.Url = $"http://127.0.0.1:{be.Port}/stubs/SMSPanel.asmx";
            // The constructor runs before every test, so each insert is guarded by IF NOT EXISTS.
            // Pack 7101 and national code 0071000001 are the ones the invoice headers and
            // sub-account calls below refer to.
            be.Sql("BradetoCustomers", @"IF NOT EXISTS (SELECT 1 FROM MainSMSAccount) INSERT INTO MainSMSAccount (MainUserNameSMS, MainPasswordSMS) VALUES (N'main', N'main-pass');
                IF NOT EXISTS (SELECT 1 FROM PersonPacks WHERE PackNumber = 7101)
                BEGIN
                INSERT INTO Persons (FullName, NationalCode) VALUES (N'نرگس', N'0071000001');
                INSERT INTO PersonPacks (PersonId, PackNumber) VALUES (SCOPE_IDENTITY(), 7101);
                END
                SELECT 1;");
        }

        /// <summary>
        /// The pack and national code match the person seeded in the constructor. factorNumber is a
        /// string, so a non-numeric value only fails once it reaches the save.
        /// </summary>
        static FactorHeaderDetails Header(string id, string number) => new FactorHeaderDetails
        {
            factorId = id, factorNumber = number, factorDate = new DateTime(2024, 7, 1), factorFinalAmount = 250000, factordescription = "", factorPack = "7101",
            factorType = 1, FactorCustName = "نرگس", FactorCustEconomical = "", FactorCustNational = "0071000001", FactorCustState = "", FactorCustCityState = "",
            FactorCustPostal = "", FactorCustCity = "", FactorCustAddress = "", FactorCustPhone = ""
        };

        /// <summary>
        /// A line belongs to the invoice whose factorId equals its idFactors, whatever its place in
        /// the list.
        /// </summary>
        static Factor_Item Line(string factorId, string name, decimal amount) =>
            new Factor_Item { idFactors = factorId, itemsid = "1", itemsName = name, itemsCount = 2, itemsUnit = "عدد", itemsAmount = amount };

        string Token(string factorId) => be.Sql("BradetoCustomers", "SELECT Token FROM WebFactors WHERE FactorId = @id", "@id", long.Parse(factorId)).Rows[0][0].ToString();

        /// <summary>
        /// Items join to their invoice through TempFactorId, not FactorId, and are ordered by Id so
        /// insertion order shows.
        /// </summary>
        string[] Lines(string factorId) => be.Sql("BradetoCustomers", "SELECT i.ItemsName FROM WebFactorItems i JOIN WebFactors f ON f.TempFactorId = i.IdFactors WHERE f.FactorId = @id ORDER BY i.Id",
            "@id", long.Parse(factorId)).Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString()).ToArray();

        [Fact]
        public void Invoices_are_saved_with_their_lines_and_get_payment_links()
        {
            // Lines for 9001 and 9002 are interleaved. The save must group them by idFactors and
            // still return links in header order.
            var links = FactorFunc.Save_Factor(
                new List<Factor_Item> { Line("9001", "چای", 120000), Line("9002", "قهوه", 45000), Line("9001", "شکر", 5000) },
                new List<FactorHeaderDetails> { Header("9001", "501"), Header("9002", "502") });
            Assert.Equal(new[] { "9001", "9002" }, links.Select(l => l.FactorId).ToArray());
            // A link is the fixed portal base followed by the invoice's stored token.
            Assert.Equal("https://pay.invoice-portal.example/" + Token("9001"), links[0].FactorLink);
            Assert.NotEqual(Token("9001"), Token("9002"));
            Assert.Equal(new[] { "چای", "شکر" }, Lines("9001"));
            Assert.Equal(new[] { "قهوه" }, Lines("9002"));
            // The temporary id that the items are keyed on is negative.
            Assert.True(Convert.ToInt64(be.Sql("BradetoCustomers", "SELECT TempFactorId FROM WebFactors WHERE FactorId = 9001").Rows[0][0]) < 0);
        }

        [Fact]
        public void A_failed_header_removes_its_lines_and_the_other_invoices_still_get_links()
        {
            // Header 9003 fails on its non-numeric number. Its lines must be removed and its
            // header left unsaved, while 9004 is saved and still gets its link.
            var links = FactorFunc.Save_Factor(
                new List<Factor_Item> { Line("9003", "نان", 8000), Line("9004", "پنیر", 90000) },
                new List<FactorHeaderDetails> { Header("9003", "not a number"), Header("9004", "504") });
            Assert.Equal("9004", links.Single().FactorId);
            Assert.Equal(0, be.Sql("BradetoCustomers", "SELECT Id FROM WebFactorItems WHERE ItemsName = @name", "@name", "نان").Rows.Count);
            Assert.Equal(0, be.Sql("BradetoCustomers", "SELECT Id FROM WebFactors WHERE FactorId = 9003").Rows.Count);
            Assert.Equal(new[] { "پنیر" }, Lines("9004"));
        }

        [Fact]
        public void A_sub_account_is_created_stored_read_renamed_and_charged()
        {
            // Panel accounts are given as "user password credit [parent]".
            be.SmsAccounts("main main-pass 100000");
            // The key comes from the national code and pack, the same pair passed last to
            // Create_SubAccounts. A different pack gives a key that cannot decrypt the password.
            string key = Funcs.Create_PrivateKey("0071000001", "7101");
            // An empty string means the sub-account was created and stored.
            Assert.Equal("", sms.Create_SubAccounts("sub-7101", "s-pass", "3000123", "7101", "نرگس", "09120000071", "0071000001"));
            var row = be.Sql("BradetoCustomers", "SELECT i.UserName, i.Password, i.LineNumber FROM PersonPack_SMSInfo i JOIN PersonPacks p ON p.Id = i.PersonPackId WHERE p.PackNumber = 7101").Rows[0];
            Assert.Equal("3000123", row["LineNumber"]);
            string stored = row["Password"].ToString();
            // The password is stored encrypted with the pack key, never as entered.
            Assert.Equal("s-pass", CryptoHelper.DeHash(stored, key));
            // The new sub-account gets 50000 of credit here, with main as its parent.
            Assert.Contains("sub-7101\ts-pass\t50000\tmain", File.ReadAllLines(be.StubFile("smspanel/accounts.txt")));

            // GetCredit takes the stored encrypted password as it is, together with pack and
            // national code to rebuild the key.
            Assert.Equal("50000", sms.GetCredit("sub-7101", stored, "7101", "0071000001"));
            // The password change returns "1" on success.
            Assert.Equal("1", sms.ChangeSubAccountPassword("sub-7101", "new-pass"));
            // Charge returns the panel's payment portal URL for the charge reference.
            Assert.Equal($"http://127.0.0.1:{be.Port}/stubs/smspanel/portal?Refrence=1", sms.Charge("sub-7101", CryptoHelper.Hash("new-pass", key), "20000", "7101", "0071000001"));
            Assert.Equal("sub-7101\t20000\t", File.ReadAllLines(be.StubFile("smspanel/charges.txt")).Single());
        }

        [Fact]
        public void Wrong_main_account_unknown_pack_and_wrong_password_are_reported()
        {
            // The stored main password is made wrong for these two calls only.
            be.SmsAccounts("main main-pass 100000", "sub-7102 p 0 main");
            be.Sql("BradetoCustomers", "UPDATE MainSMSAccount SET MainPasswordSMS = @p", "@p", "wrong");
            try
            {
                Assert.Equal("نام کاربری یا کلمه عبور اشتباه است.", sms.Create_SubAccounts("sub-7103", "s", "3000123", "7101", "", "", "0071000001"));
                Assert.Equal("نام کاربری یا کلمه عبور اشتباه است.", sms.ChangeSubAccountPassword("sub-7102", "q"));
            }
            finally { be.Sql("BradetoCustomers", "UPDATE MainSMSAccount SET MainPasswordSMS = @p", "@p", "main-pass"); }
            // Pack 7199 has no PersonPacks row, so the database step fails and reports its own
            // message.
            Assert.Equal("ثبت اطلاعات حساب کاربری در بانک اطلاعاتی با خطا مواجه شد.", sms.Create_SubAccounts("sub-7199", "s", "3000123", "7199", "", "", "0071000001"));
            string key = Funcs.Create_PrivateKey("0071000001", "7101");
            // A wrong sub-account password comes back as "Error 2:" and CRLF, followed by the
            // panel's message.
            Assert.Equal("Error 2:\r\nنام کاربری یا کلمه عبور اشتباه است.", sms.Charge("sub-7102", CryptoHelper.Hash("bad", key), "1000", "7101", "0071000001"));
        }
    }
}
