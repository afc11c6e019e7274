using System;
using Xunit;

namespace Backend.Tests
{
    // The SMS-line request and status links and the upload page, over HTTP.
    [Collection("back end")]
    public class SmsLineTests
    {
        readonly BackEnd be;

        public SmsLineTests(BackEnd be)
        {
            this.be = be;
            // The constructor runs before every test, so the seed is guarded by pack 4101 and
            // inserts only once.
            be.Sql("BradetoCustomers", @"IF NOT EXISTS (SELECT 1 FROM PersonPacks WHERE PackNumber = 4101)
                BEGIN
                INSERT INTO Persons (FullName, NationalCode) VALUES (N'لیلا', N'0080000001');
                INSERT INTO PersonPacks (PersonId, PackNumber) VALUES (SCOPE_IDENTITY(), 4101);
                END
                SELECT 1;");
        }

        [Fact]
        public void A_request_with_Persian_digits_is_saved_and_its_status_set()
        {
            // Both the pack number and the phone are sent in Persian digits. The row is found
            // under 4101, and the phone is stored in Latin digits.
            var r = be.Http("smslinerequest.ashx?PN=" + Uri.EscapeDataString("۴۱۰۱") + "&Phone=" + Uri.EscapeDataString("۰۲۱۵۵۵") + "&Mobile=09120000001&Type=1");
            Assert.Equal("https://site.example/sms-line/thanks/", r.Location);
            // Each run adds a request, so the newest row by Id is the one just made.
            var row = be.Sql("BradetoCustomers", "SELECT TOP 1 Id, Phone FROM SMSLineRequests WHERE PackNumber = 4101 ORDER BY Id DESC").Rows[0];
            Assert.Equal("021555", row["Phone"]);

            // The status link names only the pack, and the newest request of that pack is the one
            // read back with the new status.
            Assert.Equal("https://site.example/sms-line/report/successful/", be.Http("smslinestatus.ashx?PN=4101&Status=2&Comment=" + Uri.EscapeDataString("فعال شد")).Location);
            row = be.Sql("BradetoCustomers", "SELECT Status, StatusComment FROM SMSLineRequests WHERE Id = @id", "@id", row["Id"]).Rows[0];
            Assert.Equal(2, row["Status"]);
            Assert.Equal("فعال شد", row["StatusComment"]);
        }

        [Fact]
        public void Missing_fields_unknown_packs_and_failed_updates_go_to_the_failure_pages()
        {
            // A request without Phone, or with an unknown pack, goes to failed2, while status
            // failures go to the failed page.
            Assert.Equal("https://site.example/sms-line/report/failed2/", be.Http("smslinerequest.ashx?PN=4101&Mobile=0912").Location);
            Assert.Equal("https://site.example/sms-line/report/failed2/", be.Http("smslinerequest.ashx?PN=4999&Phone=021").Location);
            Assert.Equal("https://site.example/sms-line/report/failed/", be.Http("smslinestatus.ashx?PN=4999&Status=2&Comment=x").Location);
            // A non-numeric Status counts as a failed update.
            Assert.Equal("https://site.example/sms-line/report/failed/", be.Http("smslinestatus.ashx?PN=4101&Status=abc&Comment=x").Location);
        }

        [Fact]
        public void Upload_page_sends_the_customer_to_the_download_centre()
        {
            Assert.Equal("https://dl.site.example/download-center/01-CustomerFiles/", be.Http("UploadFile.aspx").Location);
        }
    }
}
