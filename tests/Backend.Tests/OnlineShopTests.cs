using System.Linq;
using AllaVex;
using Xunit;

namespace Backend.Tests
{
    // The online-shop admin panel account through OnlineShopService as the host calls it.
    [Collection("back end")]
    public class OnlineShopTests
    {
        readonly BackEnd be;
        readonly OnlineShopService svc = new OnlineShopService();

        public OnlineShopTests(BackEnd be)
        {
            this.be = be;
            // Pack 3102's mobile "12345" is not a valid mobile; the forgotten-password test relies
            // on it.
            be.Sql("BradetoCustomers", @"IF NOT EXISTS (SELECT 1 FROM SMSAccounts) INSERT INTO SMSAccounts (UserName, Password, LineNumber) VALUES (N'vendor', N'vendor-pass', N'3000100');
                IF NOT EXISTS (SELECT 1 FROM PersonPacks WHERE PackNumber = 3101)
                BEGIN
                INSERT INTO Persons (FullName, NationalCode, ShopName, FullAddress, Mobile) VALUES (N'زهرا احمدی', N'0070000001', N'کافه زهرا', N'تهران', N'09121110001');
                INSERT INTO PersonPacks (PersonId, PackNumber, OnlineShopPassword) VALUES (SCOPE_IDENTITY(), 3101, N'hash-1');
                INSERT INTO Persons (FullName, NationalCode, ShopName, Mobile) VALUES (N'رضا کریمی', N'0070000002', N'نانوایی رضا', N'12345');
                INSERT INTO PersonPacks (PersonId, PackNumber, OnlineShopPassword) VALUES (SCOPE_IDENTITY(), 3102, N'hash-2');
                END
                SELECT 1;");
        }

        [Fact]
        public void Owner_logs_in_resets_the_password_by_SMS_and_changes_it()
        {
            // The vendor account has credit 10, enough for the reset SMS.
            be.SmsAccounts("vendor vendor-pass 10");
            // Login takes the stored password hash, the national code and the pack.
            var login = svc.LoginUser("hash-1", "0070000001", 3101);
            Assert.Equal(new[] { "زهرا احمدی", "تهران", "کافه زهرا" }, new[] { login.FullName, login.FullAddress, login.ShopName });
            Assert.True(login.Id > 0);

            // The plain password goes out by SMS while the hash is stored. ResId is the customer's
            // Id on success.
            var reset = svc.ForgetPassword(3101, "0070000001", "new-plain", "hash-new");
            Assert.Equal(login.Id, reset.ResId);
            // Outbox lines are user, line number, mobile and text.
            Assert.Equal("vendor\t3000100\t09121110001\tکلمه عبور پنل مدیریتی فروشگاه آنلاین شما : new-plain", be.SmsOutbox().Last());
            Assert.Equal(login.Id, svc.LoginUser("hash-new", "0070000001", 3101).Id);

            // Changed back to hash-1 so the shared database keeps the seeded password for the
            // other tests.
            var change = svc.ChangePassword(3101, "0070000001", "hash-new", "hash-1");
            Assert.Equal(login.Id, change.ResId);
            Assert.Equal("", change.Message);
            // The replaced hash no longer logs in; a failed login has Id 0.
            Assert.Equal(0, svc.LoginUser("hash-new", "0070000001", 3101).Id);
            Assert.Equal(login.Id, svc.LoginUser("hash-1", "0070000001", 3101).Id);
        }

        [Fact]
        public void Wrong_credentials_and_unknown_customers_get_the_code_messages()
        {
            var login = svc.LoginUser("nope", "0070000001", 3101);
            Assert.Equal(0, login.Id);
            // A failed login carries its message in FullName.
            Assert.Equal("نام کاربری و یا رمز عبور اشتباه می باشند.", login.FullName);
            var change = svc.ChangePassword(3101, "0070000001", "nope", "x");
            // A wrong current password gives ResId -1.
            Assert.Equal(-1, change.ResId);
            Assert.Equal("اطلاعات وارد شده صحیح نیست.", change.Message);
            Assert.Equal("مشتری با کد ملی موردنظر وجود ندارد.", svc.ForgetPassword(3101, "0079999999", "p", "h").Message);
            Assert.Equal("شماره همراه ثبت شده برای مشتری اشتباه است.", svc.ForgetPassword(3102, "0070000002", "p", "h").Message);
        }

        [Fact]
        public void A_failed_SMS_is_reported_as_minus_10()
        {
            // Zero credit makes the send fail: ResId is -10 and nothing is added to the outbox.
            be.SmsAccounts("vendor vendor-pass 0");
            int sent = be.SmsOutbox().Length;
            var reset = svc.ForgetPassword(3101, "0070000001", "p2", "hash-1");
            Assert.Equal(-10, reset.ResId);
            Assert.Equal("اعتبار حساب کافی نیست.", reset.Message);
            Assert.Equal(sent, be.SmsOutbox().Length);
        }
    }
}
