using System;
using System.Linq;
using AllaVex;
using Xunit;

namespace Backend.Tests
{
    // Staff attendance through WebService_Employee as the host calls it.
    [Collection("back end")]
    public class EmployeeTests
    {
        const string Pass = "<SERVICE_PASSWORD>";
        readonly WebService_Employee svc = new WebService_Employee();
        readonly BackEnd be;
        readonly string maryam, reza, group;

        public EmployeeTests(BackEnd be)
        {
            this.be = be;
            // a group working 08:00-16:00 on Saturdays and Sundays, with two employees
            var ids = be.Sql("BradetoEmployee", @"IF NOT EXISTS (SELECT 1 FROM Users WHERE Username = N'admin')
                BEGIN
                INSERT INTO Users (Username, Password) VALUES (N'admin', N'admin-pass');
                INSERT INTO EmployeeGroups (Title, Comment) VALUES (N'اداری', N'');
                INSERT INTO HoursOfWorks (EmployeeGroupId, DayOfWeek, StartTime, EndTime) VALUES (SCOPE_IDENTITY(), 7, '08:00', '16:00');
                INSERT INTO HoursOfWorks (EmployeeGroupId, DayOfWeek, StartTime, EndTime) VALUES ((SELECT MAX(Id) FROM EmployeeGroups), 1, '08:00', '16:00');
                INSERT INTO Employees (FullName, Password, EmployeeGroupId) VALUES (N'مریم', N'm-pass', (SELECT MAX(Id) FROM EmployeeGroups));
                INSERT INTO Employees (FullName, Password, EmployeeGroupId) VALUES (N'رضا', N'r-pass', (SELECT MAX(Id) FROM EmployeeGroups));
                END
                SELECT MIN(Id) AS First, MAX(Id) AS Last, (SELECT MAX(Id) FROM EmployeeGroups) AS GroupId FROM Employees;").Rows[0];
            maryam = ids["First"].ToString();
            reza = ids["Last"].ToString();
            group = ids["GroupId"].ToString();
        }

        [Fact]
        public void Terminal_logs_in_lists_employees_and_clocks_in_and_out()
        {
            // Res is 1 on success and 0 on failure, with the message in ResText.
            var login = svc.LoginUser("admin", "admin-pass");
            Assert.Equal(1, login.Res);
            Assert.Equal("admin", login.UserName);
            int res = 0;
            var list = svc.Select_Employee_List(Pass, ref res);
            Assert.Equal(1, res);
            Assert.Equal(new[] { "مریم", "رضا" }, list.Select(e => e.FullName).ToArray());
            // Passwords come back blanked in the list.
            Assert.All(list, e => Assert.Equal("", e.Password));

            string inId = svc.Save_Employee_InOut(Pass, reza, "r-pass", "ورود");
            Assert.True(long.Parse(inId) > 0);
            // A second call on the same day closes the open record and returns its id instead of
            // adding a new one.
            Assert.Equal(inId, svc.Save_Employee_InOut(Pass, reza, "r-pass", "خروج"));
            var today = svc.Select_InOut_List(Pass, reza, DateTime.Today, DateTime.Today, ref res).Single(r => r.Id == inId);
            Assert.Equal("ورود", today.InComment);
            Assert.Equal("خروج", today.OutComment);
            Assert.NotEqual("", today.OutTime);
            Assert.Equal("-1", svc.Save_Employee_InOut(Pass, reza, "wrong", ""));
        }

        [Fact]
        public void Administration_lists_schedules_and_records_and_edits_attendance()
        {
            int res = 0;
            Assert.Equal("اداری", svc.Select_EmployeeGroup_List(Pass, ref res).Single(g => g.Id == group).Title);
            var hours = svc.Select_HoursOfWorks_List(Pass, group, ref res);
            // Day 7 is inserted first, yet the expected list puts the day-1 row ahead of it.
            Assert.Equal(new[] { "یکشنبه 08:00:00-16:00:00", "شنبه 08:00:00-16:00:00" }, hours.Select(h => h.DayOfWeekText + " " + h.StartTime + "-" + h.EndTime).ToArray());

            string id = svc.Save_InOutTime(Pass, maryam, new DateTime(2024, 6, 8), "08:10", "", "15:00", "");
            Assert.Equal(1, svc.Update_InOutTime(Pass, id, "08:20", "ترافیک", "16:30", ""));
            var row = svc.Select_InOut_List(Pass, maryam, new DateTime(2024, 6, 8), new DateTime(2024, 6, 8), ref res).Single();
            // 2024-06-08 is a Saturday, and 08:20 to 16:30 is 490 minutes. The edited times
            // replace the saved ones.
            Assert.Equal(new[] { "08:20:00", "16:30:00", "490", "شنبه", "ترافیک" }, new[] { row.InTime, row.OutTime, row.Duration, row.DayName, row.InComment });
        }

        [Fact]
        public void Leave_is_saved_edited_and_listed()
        {
            // An id of "0" creates a leave record. An existing id updates that record and returns
            // the same id, and an unknown one gives "0".
            string id = svc.Save_LeaveTime(Pass, "0", maryam, 1, new DateTime(2024, 6, 9, 10, 0, 0), new DateTime(2024, 6, 9, 12, 0, 0), "120", "پزشک");
            Assert.Equal(id, svc.Save_LeaveTime(Pass, id, maryam, 2, new DateTime(2024, 6, 10), new DateTime(2024, 6, 11), "2", "سفر"));
            int res = 0;
            var leave = svc.Select_LeaveTime_List(Pass, maryam, 0, new DateTime(2024, 6, 1), new DateTime(2024, 6, 30), ref res).Single(l => l.Id == id);
            Assert.Equal(new[] { "روزانه", "مریم", "سفر", "2" }, new[] { leave.LeaveTypeText, leave.FullName, leave.Comment, leave.Duration });
            Assert.Equal("0", svc.Save_LeaveTime(Pass, "999999", maryam, 1, DateTime.Today, DateTime.Today, "1", ""));
        }

        [Fact]
        public void Monthly_report_measures_each_day_against_the_working_hours()
        {
            svc.Save_InOutTime(Pass, reza, new DateTime(2024, 7, 6), "08:30", "دیر", "17:00", "");   // Saturday: 30 late, 30 extra
            svc.Save_InOutTime(Pass, reza, new DateTime(2024, 7, 7), "08:00", "", "12:00", "");      // Sunday: 240 short
            int res = 0;
            var days = svc.Select_MonthlyReport_List(Pass, reza, new DateTime(2024, 7, 6), new DateTime(2024, 7, 8), ref res);
            // Saturday 08:30 to 17:00 is 510 minutes, 30 after the 08:00 start and 30 past 16:00.
            // Sunday 08:00 to 12:00 is 240, which is 240 short of 16:00. Monday has no record and
            // gives all zeros.
            Assert.Equal(new[] { "510 30 0 30 دیر", "240 0 240 0 ", "0 0 0 0 " },
                days.Select(d => $"{d.Duration} {d.DelayTime} {d.LowTime} {d.ExtraTime} {d.Comment}").ToArray());
            Assert.Equal(new[] { "شنبه", "یکشنبه", "دوشنبه" }, days.Select(d => d.DayName).ToArray());
        }

        [Fact]
        public void Monthly_report_gives_one_row_a_day_for_split_shifts()
        {
            string shifts = be.Sql("BradetoEmployee", @"INSERT INTO EmployeeGroups (Title, Comment) VALUES (N'فروشگاه', N'');
                INSERT INTO HoursOfWorks (EmployeeGroupId, DayOfWeek, StartTime, EndTime) VALUES (SCOPE_IDENTITY(), 7, '08:00', '12:00');
                INSERT INTO HoursOfWorks (EmployeeGroupId, DayOfWeek, StartTime, EndTime) VALUES ((SELECT MAX(Id) FROM EmployeeGroups), 7, '13:00', '17:00');
                INSERT INTO Employees (FullName, Password, EmployeeGroupId) VALUES (N'سارا', N's-pass', (SELECT MAX(Id) FROM EmployeeGroups));
                SELECT MAX(Id) FROM Employees;").Rows[0][0].ToString();
            svc.Save_InOutTime(Pass, shifts, new DateTime(2024, 7, 13), "08:00", "", "17:00", "");  // Saturday
            int res = 0;
            var days = svc.Select_MonthlyReport_List(Pass, shifts, new DateTime(2024, 7, 13), new DateTime(2024, 7, 14), ref res);
            // 08:00 to 17:00 is 540 minutes. Both shifts together are 480, so the hour between
            // them counts as 60 extra. The two shifts give one row, not two, and Sunday has no
            // hours here, so it gives zeros.
            Assert.Equal(new[] { "شنبه 540 0 0 60", "یکشنبه 0 0 0 0" }, days.Select(d => $"{d.DayName} {d.Duration} {d.DelayTime} {d.LowTime} {d.ExtraTime}").ToArray());
        }

        [Fact]
        public void Wrong_service_password_wrong_login_no_rows_and_a_missing_record()
        {
            int res = 0;
            // A wrong service password gives a null list with res -100. Methods that return a
            // string or a count give -100 as well.
            Assert.Null(svc.Select_Employee_List("bad", ref res));
            Assert.Equal(-100, res);
            Assert.Equal("-100", svc.Save_Employee_InOut("bad", reza, "r-pass", ""));
            Assert.Equal(-100, svc.Update_InOutTime("bad", "1", "08:00", "", "16:00", ""));
            var login = svc.LoginUser("admin", "wrong");
            Assert.Equal(0, login.Res);
            Assert.Equal("نام کاربری و یا رمز عبور اشتباه می باشند.", login.ResText);
            // When no rows match, the list is null, not empty, and res is 0.
            Assert.Null(svc.Select_InOut_List(Pass, reza, new DateTime(2000, 1, 1), new DateTime(2000, 1, 2), ref res));
            Assert.Equal(0, res);
            Assert.Equal(0, svc.Update_InOutTime(Pass, "999999", "08:00", "", "16:00", ""));
            // An unknown employee gives "-1", while an unknown record id gives 0 from
            // Update_InOutTime.
            Assert.Equal("-1", svc.Save_InOutTime(Pass, "999999", DateTime.Today, "08:00", "", "16:00", ""));
        }
    }
}
