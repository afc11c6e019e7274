/*
 * Static helpers that count SMS parts for a message and normalize dash- or comma-separated phone
 * lists. Each list entry is trimmed and parsed as a 64-bit integer, which drops leading zeros, and
 * has any leading "98" stripped. Repeated numbers are kept only once, in first-seen order.
 * Get_Mobiles_FromPhones keeps only entries of ten or more digits that start with 9, while
 * Fixed_Mobiles keeps every entry that parses. Fixed_Mobiles_ForSendSMS and Split_Phone_Mobile
 * build dash-joined strings from those two results. Entries that fail to parse are dropped
 * silently by empty catch blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace PublicFunctions
{
    public class SMS_Funcs 
    {
        /// <summary>
        /// Returns true on the first character whose code is above 127; an empty string returns
        /// false.
        /// </summary>
        public static bool IsUnicode(string input)
        {
            foreach (char c in input)
            {
                int i = Convert.ToInt32(c);
                if (i > 127) return true;
            }
            return false;
        }

        /// <summary>
        /// A null message counts as one part. For a 200-character ASCII text, 200/160 &gt; 1, so
        /// 200/153 = 1 plus a remainder, giving 2. A 71-character Unicode text gives 71/67 = 1 plus
        /// a remainder, also 2. Exactly 70 or 160 characters stays 1.
        /// </summary>
        public static int GetSMSLength(string message)
        {
            if (message == null) return 1;

            // Each platform newline is counted as a single character before measuring.
            message = message.Replace(Environment.NewLine, "\n");

            int retVal = 1;
            try
            {
                if (IsUnicode(message))
                {
                    if (((double)message.Length) / 70.0 > 1.0)
                    {
                        retVal = message.Length / 67;
                        if (message.Length % 67 != 0)
                            retVal++;
                    }
                }
                else
                {
                    if (((double)message.Length) / 160.0 > 1.0)
                    {
                        retVal = message.Length / 153;
                        if (message.Length % 153 != 0)
                            retVal++;
                    }
                }
            }
            catch {}

            return retVal;
        }

        public static List<string> Get_Mobiles_FromPhones(string Phones)
        {
            // Funcs.MakeEnglishNumbers runs before splitting, so the checks below see its output.
            Phones = Funcs.MakeEnglishNumbers(Phones);

            List<string> Mobiles = new List<string>();

            // A dash wins over a comma; with mixed separators, commas stay inside entries, which
            // then fail to parse and are skipped.
            char SeperateChar = '-';
            if (Phones.Contains("-"))
                SeperateChar = '-';
            else if (Phones.Contains(","))
                SeperateChar = ',';

            String[] mobiles = Phones.Split(SeperateChar);
            if (mobiles != null && mobiles.Length != 0)
            {
                foreach (String item in mobiles)
                {
                    String MS = item.Trim();

                    // The ten-character minimum is checked on the trimmed text before leading
                    // zeros are removed.
                    if (string.IsNullOrEmpty(MS) || MS.Length < 10) continue;

                    try
                    {
                        // For example, "09121234567" becomes "9121234567".
                        MS = Convert.ToInt64(MS).ToString();

                        // Re-parsing after each strip removes zeros that follow the prefix, so
                        // "9809121234567" becomes "9121234567".
                        while (MS.StartsWith("98"))
                        {
                            MS = MS.Substring(2);
                            MS = Convert.ToInt64(MS).ToString();
                        }

                        if (MS.StartsWith("9"))
                        {
                            if (MS.Length >= 10)
                                Mobiles.Add(MS);
                        }
                    }
                    catch { }
                }

            }

            // Duplicates are removed while keeping first-seen order.
            List<string> Mobiles2 = new List<string>();
            foreach (string item in Mobiles)
            {
                if (!Mobiles2.Contains(item))
                    Mobiles2.Add(item);
            }

            return Mobiles2;
        }

        public static string Fixed_Mobiles(string Moblies)
        {
            List<string> M = new List<string>();

            char SeperateChar = '-';
            if (Moblies.Contains("-"))
                SeperateChar = '-';
            else if (Moblies.Contains(","))
                SeperateChar = ',';

            String[] mobiles = Moblies.Split(SeperateChar);
            if (mobiles != null && mobiles.Length != 0)
            {
                foreach (String item in mobiles)
                {
                    String S = item.Trim();

                    if (string.IsNullOrEmpty(S)) continue;

                    try
                    {
                        S = Convert.ToInt64(S).ToString();
                        // Here the value is re-parsed only once the prefix loop is done; an entry
                        // that becomes empty is skipped.
                        while (S.StartsWith("98"))
                            S = S.Substring(2);
                        if (!string.IsNullOrEmpty(S))
                        {
                            S = Convert.ToInt64(S).ToString();
                            M.Add(S);
                        }

                    }
                    catch { }

                }
            }

            String retVal = "";
            foreach (String item in M)
            {
                // Wrapping both sides in dashes matches whole entries only, so "12" is not seen as
                // a duplicate of "912".
                if (!("-" + retVal).Contains("-" + item + "-"))
                    retVal += item + "-";
            }

            // Drops the trailing dash left by the loop.
            if (retVal.Length > 0)
                retVal = retVal.Substring(0, retVal.Length - 1);

            return retVal;
        }

        public static string Fixed_Mobiles_ForSendSMS(string Moblies)
        {
            string retVal = "";
            List<string> MM = Get_Mobiles_FromPhones(Moblies);
            foreach (String item in MM)
                retVal += item + "-";

            if (!string.IsNullOrEmpty(retVal))
                retVal = retVal.Substring(0, retVal.Length - 1);

            return retVal;
        }

        /// <summary>
        /// Numbers are cleaned by Fixed_Mobiles, then any entry starting with 9 goes to Mobile and
        /// the rest to Phone, with no length check.
        /// </summary>
        public static void Split_Phone_Mobile(string Phones, ref string Phone, ref string Mobile)
        {
            Phone = Mobile = "";

            if (!string.IsNullOrEmpty(Phones))
                Phones = Fixed_Mobiles(Phones);

            if (!string.IsNullOrEmpty(Phones))
            {
                String[] B = Phones.Split('-');
                if (B != null && B.Length != 0)
                {
                    foreach (string item in B)
                    {
                        if (item.StartsWith("9"))
                            Mobile += item + "-";
                        else
                            Phone += item + "-";
                    }
                }
            }

            if (Phone.Length > 0)
                Phone = Phone.Substring(0, Phone.Length - 1);

            if (Mobile.Length > 0)
                Mobile = Mobile.Substring(0, Mobile.Length - 1);

        }

        /// <summary>
        /// If parsing fails, the trimmed input is returned unchanged.
        /// </summary>
        public static string Check_Phone(string Phone)
        {
            Phone = Phone.Trim();

            try
            {
                Phone = Convert.ToInt64(Phone).ToString();
                while (Phone.StartsWith("98"))
                {
                    Phone = Phone.Substring(2);
                    Phone = Convert.ToInt64(Phone).ToString();
                }
            }
            catch { }

            return Phone;

        }

        /// <summary>
        /// Splits only on dashes and drops entries whose trimmed length is under eight characters.
        /// The kept entry is the untrimmed text.
        /// </summary>
        public static List<string> Fixed_LineNumber(string LineNumber)
        {
            List<string> Lines = new List<string>();

            char SeperateChar = '-';
            if (LineNumber.Contains("-"))
                SeperateChar = '-';

            String[] mobiles = LineNumber.Split(SeperateChar);

            if (LineNumber != null && LineNumber.Length > 0)
            {
                foreach (String item in mobiles)
                {
                    String MS = item.Trim();

                    if ((String.IsNullOrEmpty(MS) || MS.Length < 8)) continue;

                    Lines.Add(item);
                }
            }

            return Lines;

        }

    }
}
