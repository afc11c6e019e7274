/*
 * Converts between Gregorian DateTime values and Persian-calendar (Shamsi) dates kept as
 * "YYYY/MM/DD" strings, using PersianCalendar, and builds Persian day, month and weekday text.
 * Most helpers build that padded string first and then cut fixed offsets out of it (year 0–3,
 * month 5–6, day 8–9), so they depend on its layout. The calendar-period helpers (week, month,
 * year bounds) all read the system clock. ConvertShamsiToMiladi stores its error text in a shared
 * static field instead of throwing, and Check_ShamsiDate reads that field right after calling it.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace PublicFunctions
{
    /// <summary>
    /// A stateless set of static helpers, except for the shared error message field below.
    /// </summary>
    public class DateFunctions
    { 
        /// <summary>
        /// Reset to empty at the start of every ConvertShamsiToMiladi call and set to an error text
        /// when that call fails, so it only describes the most recent call.
        /// </summary>
        public static string ConvertShamsiToMiladi_Message = "";
        /// <summary>
        /// Builds a zero-padded Persian date: Format 0 gives year/month/day, Format 1 gives
        /// day/month/year, and any other Format returns an empty string. For example, Persian 1402,
        /// month 7, day 5 gives "1402/07/05" or "05/07/1402".
        /// </summary>
        public static string Convert_Miladi_To_Shamsi(DateTime dtMiladi, int Format)
        {
            System.Globalization.PersianCalendar pr = new System.Globalization.PersianCalendar();
            DateTime dt = (DateTime)dtMiladi;
            string YY = "", MM = "", DD = "", Date = "";
            YY = pr.GetYear(dt).ToString();

            // Padding month and day to two digits keeps the fixed substring offsets used elsewhere
            // valid.
            if (pr.GetMonth(dt) < 10)
                MM = "0" + pr.GetMonth(dt).ToString();
            else
                MM = pr.GetMonth(dt).ToString();

            if (pr.GetDayOfMonth(dt) < 10)
                DD = "0" + pr.GetDayOfMonth(dt).ToString();
            else
                DD = pr.GetDayOfMonth(dt).ToString();

            if (Format == 0)
                Date = YY + "/" + MM + "/" + DD;
            else if (Format == 1)
                Date = DD + "/" + MM + "/" + YY;
            return Date;
        }
        /// <summary>
        /// Returns the current local date as a padded Persian "YYYY/MM/DD", the same layout as
        /// ConvertDate(0).
        /// </summary>
        public static string TodayDate()
        {
            string Date = "";
            DateTime dt = System.DateTime.Now;
            System.Globalization.PersianCalendar pr = new System.Globalization.PersianCalendar();
            Date = pr.GetYear(dt).ToString() + "/";
            if (pr.GetMonth(dt) < 10)
                Date += "0" + pr.GetMonth(dt).ToString() + "/";
            else
                Date += pr.GetMonth(dt).ToString() + "/";


            if (pr.GetDayOfMonth(dt) < 10)
                Date += "0" + pr.GetDayOfMonth(dt).ToString();
            else
                Date += pr.GetDayOfMonth(dt).ToString();
            return Date;
        }
        /// <summary>
        /// Shifts the current local time by add_day days before converting, so negative values give
        /// past dates (ConvertDate(-1) is yesterday) and 0 gives today.
        /// </summary>
        public static string ConvertDate(int add_day)
        {
            System.Globalization.PersianCalendar pr = new System.Globalization.PersianCalendar();
            System.DateTime dt = System.DateTime.Now;
            dt = dt.AddDays(add_day);
            string Date = "";
            Date += pr.GetYear(dt).ToString();
            Date += "/";
            if (pr.GetMonth(dt) < 10)
                Date += "0" + pr.GetMonth(dt).ToString();
            else
                Date += pr.GetMonth(dt).ToString();
            Date += "/";
            if (pr.GetDayOfMonth(dt) < 10)
                Date += "0" + pr.GetDayOfMonth(dt).ToString();
            else
                Date += pr.GetDayOfMonth(dt).ToString();

            return Date;
        }
        /// <summary>
        /// Reads the Persian day of month by taking characters 8–9 of the format-0 string. If the
        /// string is too short or the text does not parse, it falls back to 1.
        /// </summary>
        public static Int32 GetDayIndex(DateTime dtMiladi)
        {
            int Day = 1;
            try
            {
                string ss = Convert_Miladi_To_Shamsi(dtMiladi, 0);
                string xx = ss.Substring(8, 2);
                Day = Convert.ToInt32(xx);
            }
            catch 
            {
                Day = 1;
            }
            return Day;
        }
        /// <summary>
        /// Maps day numbers 1 through 31 to Persian ordinal words and returns an empty string for
        /// any other value.
        /// </summary>
        public static string GetDayText(Int32 DayIndex)
        {
            string DayText = "";
            switch (DayIndex)
            {
                case 1:
                    DayText = "یکم";
                    break;
                case 2:
                    DayText = "دوم";
                    break;
                case 3:
                    DayText = "سوم";
                    break;
                case 4:
                    DayText = "چهارم";
                    break;
                case 5:
                    DayText = "پنجم";
                    break;
                case 6:
                    DayText = "ششم";
                    break;
                case 7:
                    DayText = "هفتم";
                    break;
                case 8:
                    DayText = "هشتم";
                    break;
                case 9:
                    DayText = "نهم";
                    break;
                case 10:
                    DayText = "دهم";
                    break;
                case 11:
                    DayText = "یازدهم";
                    break;
                case 12:
                    DayText = "دوازدهم";
                    break;
                case 13:
                    DayText = "سیزدهم";
                    break;
                case 14:
                    DayText = "چهاردهم";
                    break;
                case 15:
                    DayText = "پانزدهم";
                    break;
                case 16:
                    DayText = "شانزدهم";
                    break;
                case 17:
                    DayText = "هفدهم";
                    break;
                case 18:
                    DayText = "هجدهم";
                    break;
                case 19:
                    DayText = "نوزدهم";
                    break;
                case 20:
                    DayText = "بیستم";
                    break;
                case 21:
                    DayText = "بیست و یکم";
                    break;
                case 22:
                    DayText = "بیست و دوم";
                    break;
                case 23:
                    DayText = "بیست و سوم";
                    break;
                case 24:
                    DayText = "بیست و چهارم";
                    break;
                case 25:
                    DayText = "بیست و پنجم";
                    break;
                case 26:
                    DayText = "بیست و ششم";
                    break;
                case 27:
                    DayText = "بیست و هفتم";
                    break;
                case 28:
                    DayText = "بیست و هشتم";
                    break;
                case 29:
                    DayText = "بیست و نهم";
                    break;
                case 30:
                    DayText = "سی ام";
                    break;
                case 31:
                    DayText = "سی و یکم";
                    break;
                default:
                    DayText = "";
                    break;
            }
            return DayText;
        }
        /// <summary>
        /// Reads the Persian month from characters 5–6 of the format-0 string and falls back to 1
        /// on any failure.
        /// </summary>
        public static Int32 GetMonthIndex(DateTime dtMiladi)
        {
            int Month = 1;
            try
            {
                string ss = Convert_Miladi_To_Shamsi(dtMiladi, 0);
                    string xx = ss.Substring(5, 2);
                Month = Convert.ToInt32(xx);
            }
            catch 
            {
                Month = 1;
            }
            return Month;
        }
        /// <summary>
        /// Returns the Persian year as text from the first four characters. The string literal is
        /// only a fallback for when that substring fails.
        /// </summary>
        public static string GetYearIndex(DateTime dtMiladi)
        {
            string Year = "1392";
            try
            {
                string ss = Convert_Miladi_To_Shamsi(dtMiladi, 0);
                string xx = ss.Substring(0, 4);
                Year = xx;
            }
            catch 
            {
                Year = "1392";
            }
            return Year;
        }
        /// <summary>
        /// Maps 1 through 12 to Persian month names in calendar order and returns an empty string
        /// for any other number.
        /// </summary>
        public static string MonthName(int Month)
        {
            string mName = "";
            switch (Month)
            {
                case 1:
                    mName = "فروردین";
                    break;
                case 2:
                    mName = "اردیبهشت";
                    break;
                case 3:
                    mName = "خرداد";
                    break;
                case 4:
                    mName = "تیر";
                    break;
                case 5:
                    mName = "مرداد";
                    break;
                case 6:
                    mName = "شهریور";
                    break;
                case 7:
                    mName = "مهر";
                    break;
                case 8:
                    mName = "آبان";
                    break;
                case 9:
                    mName = "آذر";
                    break;
                case 10:
                    mName = "دی";
                    break;
                case 11:
                    mName = "بهمن";
                    break;
                case 12:
                    mName = "اسفند";
                    break;
                default:
                    mName = "";
                    break;
            }
            return mName;

        }
        /// <summary>
        /// Gives the Persian weekday name. All seven DayOfWeek values have a case, so the default
        /// branch leaves the result empty only in theory.
        /// </summary>
        public static string DayName(DateTime dt)
        {
            string s = "";
            switch (dt.DayOfWeek)
            {
                case DayOfWeek.Saturday:
                    s = "شنبه";
                    break;
                case DayOfWeek.Sunday:
                    s = "یکشنبه";
                    break;
                case DayOfWeek.Monday:
                    s = "دوشنبه";
                    break;
                case DayOfWeek.Tuesday:
                    s = "سه شنبه";
                    break;
                case DayOfWeek.Wednesday:
                    s = "چهارشنبه";
                    break;
                case DayOfWeek.Thursday:
                    s = "پنج شنبه";
                    break;
                case DayOfWeek.Friday:
                    s = "جمعه";
                    break;
                default:
                    break;
            }
            return s;
        }
        /// <summary>
        /// Numbers the week from Saturday as 1 to Friday as 7 by matching the enum's English name.
        /// The week helpers below rely on this numbering.
        /// </summary>
        public static int NumberOfDay(DateTime MiladiDate)
        {
            int x = 0;
            switch (MiladiDate.DayOfWeek.ToString())
            {

                case "Saturday":
                    x = 1;
                    break;
                case "Sunday":
                    x = 2;
                    break;
                case "Monday":
                    x = 3;
                    break;
                case "Tuesday":
                    x = 4;
                    break;
                case "Wednesday":
                    x = 5;
                    break;
                case "Thursday":
                    x = 6;
                    break;
                case "Friday":
                    x = 7;
                    break;

            }
            return x;
        }
        /// <summary>
        /// Gets today's Persian year and month from ConvertDate(0), then converts day 1 of that
        /// month at midnight back to Gregorian. The final argument 0 selects the calendar's current
        /// era.
        /// </summary>
        public static DateTime Get_Miladi_FirstDayOfShamsiMonth()
        {
            string ss = ConvertDate(0);
            int YY = Convert.ToInt32(ss.Substring(0, 4));
            int MM = Convert.ToInt32(ss.Substring(5, 2));
            System.Globalization.PersianCalendar pr = new System.Globalization.PersianCalendar();
            System.DateTime dtMiladi = pr.ToDateTime(YY, MM, 1, 0, 0, 0, 0, 0);
           
            return dtMiladi;
        }
        /// <summary>
        /// Parses a "Y/M/D" Persian date plus an optional "H:M:S" time. It never throws: every
        /// failure returns DateTime.Now and leaves a text in ConvertShamsiToMiladi_Message, so
        /// callers must check that field to tell a real result from a fallback.
        /// </summary>
        public static DateTime ConvertShamsiToMiladi(string Date, string Time)
        {
            try
            {
                // Cleared first so that an empty message after the call means the conversion
                // succeeded.
                ConvertShamsiToMiladi_Message = "";
                if (string.IsNullOrEmpty(Date))
                {
                    ConvertShamsiToMiladi_Message = "Value is empety.";
                    return System.DateTime.Now;
                }

                // Only the part count is checked here. Non-numeric or out-of-range parts fail
                // later in int.Parse or ToDateTime and are caught below.
                string[] allDate = Date.Split(new char[] { '/' });
                if (allDate.Length != 3)
                {
                    ConvertShamsiToMiladi_Message = "Format is incorrect.";
                    return System.DateTime.Now;
                }

                // A missing time takes the current clock time rather than midnight.
                if (string.IsNullOrEmpty(Time))
                    Time = System.DateTime.Now.ToString("HH:mm:ss");

                string[] allTime = Time.Split(new char[] { ':' });
                // A time without exactly three colon-separated parts is also replaced with the
                // current time, with no message, so "10:30" becomes the current hh:mm:ss.
                if (allTime.Length != 3)
                    allTime = System.DateTime.Now.ToString("HH:mm:ss").Split(new char[] { ':' });


                System.Globalization.PersianCalendar pr = new System.Globalization.PersianCalendar();
                // PersianCalendar.ToDateTime rejects invalid values such as month 13 or day 31 in
                // month 12. That exception lands in the catch, whose message is stored.
                System.DateTime dtMiladi =pr.ToDateTime(int.Parse(allDate[0]),int.Parse(allDate[1]),int.Parse(allDate[2]),int.Parse(allTime[0]),int.Parse(allTime[1]),int.Parse(allTime[2]),0);
                return dtMiladi;
            }
            catch (Exception ex)
            {
                ConvertShamsiToMiladi_Message = ex.Message;
                return System.DateTime.Now;
            }
        }
        /// <summary>
        /// Converts a Persian year, month and day to a Gregorian DateTime at midnight. Invalid
        /// values throw, because there is no try block here.
        /// </summary>
        public static DateTime Get_Miladi_FromShamsi(int Year, int Month, int Day)
        {
            System.Globalization.PersianCalendar pr = new System.Globalization.PersianCalendar();
            System.DateTime dtMiladi = pr.ToDateTime(Year, Month, Day, 0, 0, 0, 0, 0);
            return dtMiladi;
        }
        /// <summary>
        /// Expects a Gregorian date with the year at 0–3, the month at 5–6 and the day at 8–9. The
        /// separator characters are not checked. The result is the Persian date in day/month/year
        /// form, for example "2023-09-27" gives "05/07/1402". Any parse or range error returns an
        /// empty string.
        /// </summary>
        public static string ConvertDateFromString(string MiladiDate)
        {
            // Initialized only so the variable is assigned on every path. The catch returns before
            // this value could be used.
            DateTime? dtTemp = System.DateTime.Now;
            try
            {
                int Y = Convert.ToInt32(MiladiDate.Substring(0, 4));
                int M = Convert.ToInt32(MiladiDate.Substring(5, 2));
                int D = Convert.ToInt32(MiladiDate.Substring(8, 2));
                dtTemp = new DateTime(Y, M, D);
            }
            catch
            {
                return "";
            }

            return Convert_Miladi_To_Shamsi((DateTime)dtTemp, 1);
        }
        /// <summary>
        /// Days in a Persian month, taken directly from PersianCalendar. Month 12 gives 29 or 30
        /// depending on whether the year is a leap year.
        /// </summary>
        public static Int32 CountDay_OfMonth(int Year, int Month)
        {
            System.Globalization.PersianCalendar pr = new System.Globalization.PersianCalendar();
            return pr.GetDaysInMonth(Year, Month);
        }
        /// <summary>
        /// Overload that first finds the Persian year and month of a Gregorian date from the
        /// format-0 string, then uses the year/month version.
        /// </summary>
        public static Int32 CountDay_OfMonth(DateTime Date)
        {
            string ShamsiDate = Convert_Miladi_To_Shamsi(Date, 0);
            int year = Convert.ToInt32(ShamsiDate.Substring(0, 4));
            int month = Convert.ToInt32(ShamsiDate.Substring(5, 2));


            return CountDay_OfMonth(year, month);
        }
        /// <summary>
        /// Builds "day monthName year" with an unpadded day, for example "5", the seventh month's
        /// name and "1402". It converts the date three separate times, once per part.
        /// </summary>
        public static string Persian_Date_Complete(DateTime dtMiladi)
        {
            string tmp = "";
            tmp += GetDayIndex(dtMiladi).ToString();
            tmp += " " + MonthName(GetMonthIndex(dtMiladi)) + " ";
            tmp += GetYearIndex(dtMiladi);
            return tmp;
        }
        /// <summary>
        /// Accepts an 8-character "YY/MM/DD" or a 10-character "YYYY/MM/DD" Persian date. Any other
        /// length keeps the initial Y/M/D defaults. Time must have hours at 0–1 and minutes at 3–4,
        /// and seconds are always set to 0. Nothing is caught, so bad input throws.
        /// </summary>
        public static DateTime Convert_PersianDateTime_To_DateTime(string Date, string Time)
        {
            DateTime dtMiladi = System.DateTime.Now;
            int Y = 1396, M = 1, D = 1;

          
            if (Date.Length == 8)
            {
                Y = Convert.ToInt32(Date.Substring(0, 2));
                M = Convert.ToInt32(Date.Substring(3, 2));
                D = Convert.ToInt32(Date.Substring(6, 2));
                // Adds the century of the current Persian year to a two-digit year. If the current
                // year is 1402, "02" becomes 14 * 100 + 2 = 1402.
                Y = Convert.ToInt32(ConvertDate(0).Substring(0, 4).Substring(0, 2))*100+Y;
            }
            else if (Date.Length == 10)
            {
                Y = Convert.ToInt32(Date.Substring(0, 4));
                M = Convert.ToInt32(Date.Substring(5, 2));
                D = Convert.ToInt32(Date.Substring(8, 2));
            }
            
           

            dtMiladi = Get_Miladi_FromShamsi(Y, M, D);
            // Rebuilds the value with the parsed hour and minute, because Get_Miladi_FromShamsi
            // always returns midnight.
            dtMiladi = new DateTime(dtMiladi.Year, dtMiladi.Month, dtMiladi.Day, Convert.ToInt32(Time.Substring(0, 2)), Convert.ToInt32(Time.Substring(3, 2)), 0);
            return dtMiladi;
        }

        /// <summary>
        /// Moves back to the Saturday that starts the current week, keeping the current time of
        /// day. For example, Tuesday has NumberOfDay 4, so 3 days are subtracted.
        /// </summary>
        public static DateTime Get_Week_First_Date()
        {
            System.DateTime dt = System.DateTime.Now;
            int NOD = NumberOfDay(dt);
            if (NOD != 1)
                dt = dt.AddDays((NOD - 1) * (-1));
            return dt;
        }
        /// <summary>
        /// Moves forward to the Friday that ends the current week. Tuesday (4) moves forward 7 - 4
        /// = 3 days, and Friday itself is returned unchanged.
        /// </summary>
        public static DateTime Get_Week_Last_Date()
        {
            System.DateTime dt = System.DateTime.Now;
            int NOD = NumberOfDay(dt);
            if (NOD != 7)
                dt = dt.AddDays((7-NOD));
            return dt;
        }
        /// <summary>
        /// Converting the year to int and back to text drops nothing for a four-digit year, but it
        /// throws if GetYearIndex returns text that is not numeric.
        /// </summary>
        public static string Get_Year_FirstDay()
        {
            string ToDay_ShamsiYear = Convert.ToInt32(GetYearIndex(System.DateTime.Now)).ToString() + "/01/01";
            return ToDay_ShamsiYear;
        }
        /// <summary>
        /// The last day of the year is the final day of month 12, whose length depends on the leap
        /// year, for example "1402/12/29".
        /// </summary>
        public static string Get_Year_LastDay()
        {
            int Year = Convert.ToInt32(GetYearIndex(System.DateTime.Now));
            int CntOfDayInMonth = CountDay_OfMonth(Year, 12);
            string ToDay_ShamsiYear = Year.ToString() + "/12/" + CntOfDayInMonth.ToString();
            return ToDay_ShamsiYear;
        }

        /// <summary>
        /// The first 8 characters of "YYYY/MM/DD" are "YYYY/MM/", so appending "01" gives the first
        /// day of the current month.
        /// </summary>
        public static string Get_Month_FirstDay()
        {
            string ss = ConvertDate(0);
            string ToDay_ShamsiMonth = ss.Substring(0, 8) + "01";
            return ToDay_ShamsiMonth;
        }
        /// <summary>
        /// Appends the current month's day count to "YYYY/MM/", for example "1402/01/31". The clock
        /// is read separately for the count and for the prefix.
        /// </summary>
        public static string Get_Month_LastDay()
        {
            int CntOfDayInMonth = CountDay_OfMonth(System.DateTime.Now);
            string ToDay_ShamsiMonth = ConvertDate(0).Substring(0, 8) + CntOfDayInMonth.ToString();
            return ToDay_ShamsiMonth;
        }

        /// <summary>
        /// Persian "YYYY/MM/DD" of this week's Saturday.
        /// </summary>
        public static string Get_Week_FirstDay()
        {
            return Convert_Miladi_To_Shamsi((System.DateTime)Get_Week_First_Date(),0);
        }
        /// <summary>
        /// Persian "YYYY/MM/DD" of this week's Friday.
        /// </summary>
        public static string Get_Week_LastDay()
        {
            return Convert_Miladi_To_Shamsi((System.DateTime)Get_Week_Last_Date(), 0);
        }
            
        /// <summary>
        /// Accepts only a strict "YYYY/MM/DD" shape made of numeric parts, then does a trial
        /// conversion to reject dates the Persian calendar does not have.
        /// </summary>
        public static bool Check_ShamsiDate(string Value)
        {
            if (Value.Length != 10) return false;
            else
            {
                string[] Arr = Value.Split(new char[] { '/' });
                if (Arr.Length != 3) return false;
                else
                {
                    if (Arr[0].Length != 4 || Arr[1].Length != 2 || Arr[2].Length != 2) return false;
                    else
                    {
                        int x = 0; 
                        // The same variable receives all three TryParse results, because only
                        // success matters at this point and the values are not used.
                        if (!int.TryParse(Arr[0],out x) || !int.TryParse(Arr[1], out x) || !int.TryParse(Arr[2], out x)) return false;
                        else
                        {
                            // A midnight time is passed so that the time fallback cannot affect
                            // the result. Success is then judged only by the shared message field,
                            // which this call has just reset or set.
                            DateTime dt = ConvertShamsiToMiladi(Value, "00:00:00");
                            if (!string.IsNullOrEmpty(DateFunctions.ConvertShamsiToMiladi_Message)) return false;
                            else return true;
                        }
                       
                    }
                }
            }
        }
    }
}
