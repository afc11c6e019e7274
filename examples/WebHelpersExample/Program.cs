// Plays the caller of two helpers of AllaVex that no page calls, against the back end started by
// ./start.sh with its default ports (App.config): FactorFunc.Save_Factor saves two invoices with their
// lines and prints their payment links; RalvirioWebServiceFuncs creates an SMS sub-account for a pack,
// reads its credit, changes its password and asks for a charge. The vendor's main SMS account and the
// pack are stored first when the database has none.
// Usage: WebHelpersExample.exe <main SMS user> <main SMS password> [pack] [national code]
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using AllaVex.Classes;
using AllaVex.Classes.SendFactor;
using Customer_DataAccess.DataProviders.SendFactor;
using PublicFunctions;

namespace WebHelpersExample
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string pack = args.Length > 2 ? args[2] : "1234", nationalCode = args.Length > 3 ? args[3] : "0012345678";
            using (var cn = new SqlConnection(ConfigurationManager.ConnectionStrings["BradetoCon"].ConnectionString))
            {
                var cmd = new SqlCommand(@"IF NOT EXISTS (SELECT 1 FROM MainSMSAccount) INSERT INTO MainSMSAccount (MainUserNameSMS, MainPasswordSMS) VALUES (@user, @password);
                    IF NOT EXISTS (SELECT 1 FROM PersonPacks WHERE PackNumber = @pack)
                    BEGIN
                    INSERT INTO Persons (FullName, NationalCode) VALUES (N'مشتری نمونه', @nationalCode);
                    INSERT INTO PersonPacks (PersonId, PackNumber) VALUES (SCOPE_IDENTITY(), @pack);
                    END", cn);
                cmd.Parameters.AddWithValue("@user", args[0]);
                cmd.Parameters.AddWithValue("@password", args[1]);
                cmd.Parameters.AddWithValue("@pack", long.Parse(pack));
                cmd.Parameters.AddWithValue("@nationalCode", nationalCode);
                cn.Open();
                cmd.ExecuteNonQuery();
            }

            var headers = new List<FactorHeaderDetails>();
            var lines = new List<Factor_Item>();
            foreach (var (id, name, amount) in new[] { ("101", "چای", 120000m), ("102", "قهوه", 45000m) })
            {
                headers.Add(new FactorHeaderDetails
                {
                    factorId = id, factorNumber = id, factorDate = DateTime.Now, factorFinalAmount = amount * 2, factordescription = "", factorPack = pack, factorType = 1,
                    FactorCustName = "مشتری نمونه", FactorCustEconomical = "", FactorCustNational = nationalCode, FactorCustState = "", FactorCustCityState = "",
                    FactorCustPostal = "", FactorCustCity = "", FactorCustAddress = "", FactorCustPhone = ""
                });
                lines.Add(new Factor_Item { idFactors = id, itemsid = "1", itemsName = name, itemsCount = 2, itemsUnit = "عدد", itemsAmount = amount });
            }
            foreach (var link in FactorFunc.Save_Factor(lines, headers))
                Console.WriteLine($"Invoice {link.FactorId}: {link.FactorLink}");

            var sms = new RalvirioWebServiceFuncs();
            string user = "sub-" + pack, key = Funcs.Create_PrivateKey(nationalCode, pack);
            string created = sms.Create_SubAccounts(user, "sub-pass-1", "3000" + pack, pack, "مشتری نمونه", "09120000000", nationalCode);
            Console.WriteLine("Create_SubAccounts: " + (created == "" ? "done" : created));
            Console.WriteLine("GetCredit: " + sms.GetCredit(user, CryptoHelper.Hash("sub-pass-1", key), pack, nationalCode));
            Console.WriteLine("ChangeSubAccountPassword: " + sms.ChangeSubAccountPassword(user, "sub-pass-2"));
            Console.WriteLine("Charge: " + sms.Charge(user, CryptoHelper.Hash("sub-pass-2", key), "20000", pack, nationalCode));
            return created == "" ? 0 : 1;
        }
    }
}
