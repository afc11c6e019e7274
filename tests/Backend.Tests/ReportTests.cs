using System.Linq;
using AllaVex;
using AllaVex.Classes;
using PublicFunctions;
using Xunit;

namespace Backend.Tests
{
    // The shop owner's sales dashboard through WebService_AdminReporter as the host calls it.
    [Collection("back end")]
    public class ReportTests
    {
        readonly WebService_AdminReporter svc = new WebService_AdminReporter();

        public ReportTests(BackEnd be)
        {
            // The constructor runs before every test, so the seed is guarded by pack 5101 and
            // inserts only once. Pack 5102 uses the same date to prove that other packs are left
            // out.
            be.Sql("BradetoCustomers", @"IF NOT EXISTS (SELECT 1 FROM PersonPacks WHERE PackNumber = 5101)
                BEGIN
                INSERT INTO Persons (FullName, NationalCode) VALUES (N'حسن', N'0090000001');
                INSERT INTO PersonPacks (PersonId, PackNumber, ReporterPassword) VALUES (SCOPE_IDENTITY(), 5101, N'rep-pass');
                INSERT INTO SaleFactors (PackNumber, FactorDate, Username, CustomerName, FinalAmount) VALUES (5101, N'1403/12/05', N'ali', N'مشتری الف', 1000);
                INSERT INTO SaleFactorItems (FactorId, ProductName, GroupName, FinalAmount) VALUES (SCOPE_IDENTITY(), N'چای', N'نوشیدنی', 1000);
                INSERT INTO SaleFactors (PackNumber, FactorDate, Username, CustomerName, FinalAmount) VALUES (5101, N'1403/12/05', N'sara', N'مشتری ب', 2500);
                INSERT INTO SaleFactorItems (FactorId, ProductName, GroupName, FinalAmount) VALUES (SCOPE_IDENTITY(), N'قهوه', N'نوشیدنی', 2000);
                INSERT INTO SaleFactorItems (FactorId, ProductName, GroupName, FinalAmount) VALUES (SCOPE_IDENTITY() - 1, N'کیک', N'شیرینی', 500);
                INSERT INTO SaleFactors (PackNumber, FactorDate, Username, CustomerName, FinalAmount) VALUES (5101, N'1403/12/30', N'ali', N'مشتری ب', 700);
                INSERT INTO SaleFactorItems (FactorId, ProductName, GroupName, FinalAmount) VALUES (SCOPE_IDENTITY(), N'چای', N'نوشیدنی', 700);
                INSERT INTO SaleFactors (PackNumber, FactorDate, Username, CustomerName, FinalAmount) VALUES (5101, N'1403/02/10', N'ali', N'مشتری الف', 4000);
                INSERT INTO SaleFactors (PackNumber, FactorDate, Username, CustomerName, FinalAmount) VALUES (5102, N'1403/12/05', N'x', N'y', 99);
                END
                SELECT 1;");
        }

        /// <summary>
        /// Flattens a chart to legend=value so a whole chart compares in one assertion.
        /// </summary>
        static string[] Chart(ChartItems[] c) => c.Select(i => i.LegendName + "=" + i.Value).ToArray();
        /// <summary>
        /// An ordinal sort makes product and group comparisons independent of the order the service
        /// returns them in.
        /// </summary>
        static string[] Sorted(params string[] s) => s.OrderBy(x => x, System.StringComparer.Ordinal).ToArray();

        [Fact]
        public void Dashboard_sums_the_sale_factors_by_month_day_user_customer_product_and_group()
        {
            // A failed login returns "0", and any other value is the id.
            string id = svc.Chec_Admin_LoginInfo("5101", "rep-pass");
            Assert.NotEqual("0", id);
            // Twelve monthly totals: index 1 holds 4000 for month 2, and index 11 holds 1000 +
            // 2500 + 700 = 4200 for month 12. The 99 of pack 5102 is not counted.
            Assert.Equal(new[] { "0", "4000", "0", "0", "0", "0", "0", "0", "0", "0", "0", "4200" }, svc.Select_TotalFinalAmount_SaleFactors_ByYear("5101", "1403"));
            string[] days = svc.Select_TotalFinalAmount_SaleFactors_ByMonth("5101", "1403", "12");
            // There is one entry per day. Index 4 is day 5 (1000 + 2500), and index 29 is day 30.
            Assert.Equal(DateFunctions.CountDay_OfMonth(1403, 12), days.Length);
            Assert.Equal("3500", days[4]);
            Assert.Equal("700", days[29]);
            // ali has 1000 + 700 in month 12, and his 4000 falls in month 2. User and customer
            // charts are compared in the order returned.
            Assert.Equal(new[] { "ali=1700", "sara=2500" }, Chart(svc.Select_TotalFinalAmount_Users_InMonth("5101", "1403", "12")));
            Assert.Equal(new[] { "ali=1000", "sara=2500" }, Chart(svc.Select_TotalFinalAmount_Users_InDay("5101", "1403", "12", "5")));
            Assert.Equal(new[] { "مشتری الف=1000", "مشتری ب=3200" }, Chart(svc.Select_TotalFinalAmount_Customer_InMonth("5101", "1403", "12")));
            Assert.Equal(new[] { "مشتری ب=700" }, Chart(svc.Select_TotalFinalAmount_Customer_InDay("5101", "1403", "12", "30")));
            Assert.Equal(Sorted("چای=1700", "قهوه=2000", "کیک=500"), Sorted(Chart(svc.Select_TotalFinalAmount_Product_InMonth("5101", "1403", "12"))));
            // The day is accepted both as "5" and as "05".
            Assert.Equal(Sorted("چای=1000", "قهوه=2000", "کیک=500"), Sorted(Chart(svc.Select_TotalFinalAmount_Product_InDay("5101", "1403", "12", "05"))));
            // The drinks-style group sums 1000 + 2000 + 700 = 3700, and the other group sums 500.
            Assert.Equal(Sorted("شیرینی=500", "نوشیدنی=3700"), Sorted(Chart(svc.Select_TotalFinalAmount_GroupProduct_InMonth("5101", "1403", "12"))));
            Assert.Equal(new[] { "نوشیدنی=700" }, Chart(svc.Select_TotalFinalAmount_GroupProduct_InDay("5101", "1403", "12", "30")));
        }

        [Fact]
        public void Wrong_password_empty_month_and_unknown_pack()
        {
            Assert.Equal("0", svc.Chec_Admin_LoginInfo("5101", "wrong"));
            Assert.Equal("0", svc.Chec_Admin_LoginInfo("5999", "rep-pass"));
            string[] empty = svc.Select_TotalFinalAmount_SaleFactors_ByMonth("5101", "1403", "7");
            // An empty month gives 30 zero entries, not an empty array.
            Assert.Equal(30, empty.Length);
            Assert.All(empty, d => Assert.Equal("0", d));
            Assert.Empty(svc.Select_TotalFinalAmount_Users_InMonth("5101", "1403", "7"));
            // An unknown numeric pack yields twelve zeros, while a non-numeric one yields null.
            Assert.All(svc.Select_TotalFinalAmount_SaleFactors_ByYear("5999", "1403"), m => Assert.Equal("0", m));
            Assert.Null(svc.Select_TotalFinalAmount_SaleFactors_ByYear("not-a-pack", "1403"));
        }
    }
}
