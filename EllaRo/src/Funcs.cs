/*
 * Builds and checks chains of fixed-length identification codes by scattering the characters of
 * short fields across fixed positions and reading them back from the same positions.
 * Create_System_Code packs product, pack, customer, type, machine-hash and database fields into a
 * 30-character code, and Get_System_Code_Objects unpacks it. Create_Serial hashes those unpacked
 * fields into a 30-character serial, which Check_Code_And_Serial verifies. Merge_Codes/Split_Codes
 * and Get_ActivationSerialBySystemCode/Check_ActivateSerial are further 20-character encoder and
 * decoder pairs, each decoder reading exactly the positions its encoder wrote. Every hash comes
 * from Hash_TextString, and the class holds no state.
 */
using System;
using System.Linq;
using System.Management;
using System.IO;

namespace EllaRo
{
    public class Funcs
    {
        /// <summary>
        /// Turns any string into ten decimal digits derived from string.GetHashCode by dropping the
        /// sign and left-padding with zeros; a hash code of -123456 becomes "123456" and then
        /// "0000123456". An int without its minus sign has at most ten digits (2147483648 for
        /// int.MinValue), so the output is always exactly ten characters, which every caller's
        /// length check relies on. A null strText throws.
        /// </summary>
        public string Hash_TextString(string strText)
        {
            int Hashcode = strText.GetHashCode();
            string hash = Hashcode.ToString();
            hash = hash.Replace("-", "");
            if (hash.Length > 10)
                hash = hash.Substring(0, 10);
            for (; hash.Length < 10; )
                hash = "0" + hash;

            return hash.ToString();
        }
        /// <summary>
        /// Derives a ten-digit machine identifier by hashing the ProcessorId of a processor whose
        /// DeviceID contains "0" followed by the SerialNumber of the disk with WMI Index 0.
        /// Create_System_Code uses it when no serial is passed in.
        /// </summary>
        public string Get_System_Serial()
        {
            string CPUID = "";
            string HardID = "";
            ManagementObjectSearcher Processors = new ManagementObjectSearcher("select * from Win32_Processor");
            foreach (ManagementObject mo in Processors.Get())
            {
                try
                {
                    // Each lookup sits in its own try, so a missing or null property only skips
                    // that object; the loop stops at the first match.
                    if (mo.Properties["DeviceID"].Value.ToString().Contains("0"))
                    {
                        CPUID = mo.Properties["ProcessorId"].Value.ToString();
                        break;
                    }
                }
                catch { }
            }

            ManagementObjectSearcher search = new ManagementObjectSearcher("select * from Win32_DiskDrive");
            foreach (ManagementObject mo in search.Get())
            {
                try
                {
                    if (mo.Properties["Index"].Value.ToString() == "0")
                    {
                        // A disk without a serial number leaves HardID empty, so the hash then
                        // covers the processor ID alone.
                        if (mo.Properties["SerialNumber"].Value != null)
                            HardID = mo.Properties["SerialNumber"].Value.ToString();
                        break;
                    }
                }
                catch { }
            } // end foreach ManagementObject
            // Processor ID comes first; swapping the order would change every identifier this
            // method produces.
            string SerialInt = (CPUID + HardID);
            return Hash_TextString(SerialInt);
        }

        /// <summary>
        /// Maps a database name to a short numeric string: letters become digits through a fixed
        /// table, then those digits are summed. "AB" becomes "72", sums to 9 and returns "09";
        /// "ABC_" becomes "7248" and returns "21". Any remaining non-digit character makes
        /// Convert.ToInt32 throw and adds 100 instead, so the result can grow to three or more
        /// digits, which Create_System_Code then rejects through its two-character DBCode check.
        /// </summary>
        public string Get_DB_Code(string DBName)
        {
            DBName = DBName.ToUpper();
            DBName = DBName.Replace("A", "7");
            DBName = DBName.Replace("B", "2");
            DBName = DBName.Replace("C", "4");
            DBName = DBName.Replace("D", "9");
            DBName = DBName.Replace("E", "1");
            DBName = DBName.Replace("F", "0");
            DBName = DBName.Replace("G", "8");
            DBName = DBName.Replace("H", "6");
            DBName = DBName.Replace("I", "3");
            DBName = DBName.Replace("j", "5");
            DBName = DBName.Replace("K", "7");
            DBName = DBName.Replace("L", "2");
            DBName = DBName.Replace("M", "4");
            DBName = DBName.Replace("N", "9");
            DBName = DBName.Replace("O", "1");
            DBName = DBName.Replace("P", "0");
            DBName = DBName.Replace("Q", "8");
            DBName = DBName.Replace("R", "6");
            DBName = DBName.Replace("S", "3");
            DBName = DBName.Replace("T", "5");
            DBName = DBName.Replace("U", "7");
            DBName = DBName.Replace("V", "2");
            DBName = DBName.Replace("W", "4");
            DBName = DBName.Replace("X", "9");
            DBName = DBName.Replace("Y", "1");
            DBName = DBName.Replace("Z", "0");
            DBName = DBName.Replace("_", "8");

            int int_DBCode = 0;
            char[] chars = DBName.ToCharArray();
            foreach (char c in chars)
            {
                try
                {
                    int_DBCode += System.Convert.ToInt32(c.ToString());
                }
                catch
                {
                    int_DBCode += 100;
                }
            }
            // Single-digit sums get a leading zero, so every sum below 100 comes back as two
            // characters.
            string ret = "";
            if (int_DBCode < 10)
                ret = "0" + int_DBCode.ToString();
            else
                ret = int_DBCode.ToString();
            return ret;
        }
        /// <summary>
        /// Inverse of Create_System_Code: after dashes and spaces are removed, each output is
        /// rebuilt from the positions Create_System_Code wrote it to, e.g. SystemType from
        /// positions 20 and 4. All six outputs are cleared first, so any input that is not exactly
        /// 30 characters returns them empty, which Create_Serial reports as length errors.
        /// </summary>
        public void Get_System_Code_Objects(string SystemCode, ref string PCode, ref string PackNumber, ref string CustomerCode, ref string SystemType, ref string SysSerial, ref string DBCode)
        {
            SystemCode = SystemCode.Replace("-", "").Replace(" ", "");

            PCode = "";
            PackNumber = "";
            CustomerCode = "";
            SystemType = "";
            SysSerial = "";
            DBCode = "";

            if (SystemCode.Length != 30)
                return;

            char[] chars = SystemCode.ToCharArray();
            // Each index list here must stay the mirror of the concatenation order in
            // Create_System_Code; changing one side alone scrambles every field.
            SystemType = chars[20].ToString() + chars[4].ToString();
            PCode = chars[6].ToString() + chars[26].ToString();
            PackNumber = chars[16].ToString() + chars[10].ToString() + chars[1].ToString() + chars[28].ToString();
            CustomerCode = chars[24].ToString() + chars[18].ToString() + chars[5].ToString() + chars[14].ToString() + chars[2].ToString();
            CustomerCode += chars[8].ToString() + chars[17].ToString() + chars[12].ToString() + chars[25].ToString() + chars[21].ToString();
            SysSerial = chars[19].ToString() + chars[11].ToString() + chars[3].ToString() + chars[7].ToString() + chars[13].ToString() + chars[0].ToString();
            SysSerial += chars[29].ToString() + chars[9].ToString() + chars[22].ToString() + chars[15].ToString();
            DBCode = chars[27].ToString() + chars[23].ToString();

        }
        /// <summary>
        /// Left-pads a SubPacks string of one to nine characters with random digits until it is ten
        /// long; empty strings and strings of ten or more characters come back unchanged. The
        /// padding goes in front, so the given characters keep their place at the end.
        /// </summary>
        private string Create_SubPacks(string SubPacks)
        {
            if (SubPacks.Length != 10 && SubPacks.Length != 0 && SubPacks.Length <= 10)
            {
                if (SubPacks.Length < 10)
                {
                    for (; SubPacks.Length < 10;)
                    {
                        System.Random rnd = new Random();
                        SubPacks = rnd.Next(0, 10).ToString() + SubPacks;
                    }
                }
            }

            return SubPacks;
        }
        /// <summary>
        /// Returns the machine name, or an empty string if reading it throws.
        /// </summary>
        public string Get_SystemName()
        {
            string strComputerName = "";
            try
            {
                strComputerName = System.Environment.MachineName;
            }
            catch { }
            return strComputerName;
        }
        /// <summary>
        /// Builds the 30-character system code from its six fields, or returns "" when any field
        /// has the wrong length. DBCode comes from Get_DB_Code when DBName is given; otherwise
        /// PackNumber must carry at least six characters, the fifth and sixth being split off as
        /// DBCode and the first four kept, or Substring throws.
        /// </summary>
        public string Create_System_Code(string PCode, string PackNumber, string CustomerCode, string SystemType, string SystemSerial, string DBName)
        {
            string SystemCode = "";
            string DBCode = "0";

            if (!string.IsNullOrEmpty(DBName))
                DBCode = Get_DB_Code(DBName);
            else
            {
                DBCode = PackNumber.Substring(4, 2);
                PackNumber = PackNumber.Substring(0, 4);
            }

            if (string.IsNullOrEmpty(DBCode))
                return "";

            // The serial is hashed either way, the machine's through Get_System_Serial or the
            // caller's through Hash_TextString, so it reaches the length check as ten digits.
            if (string.IsNullOrEmpty(SystemSerial))
                SystemSerial = Get_System_Serial();
            else
                SystemSerial = Hash_TextString(SystemSerial);


            if (string.IsNullOrEmpty(SystemSerial))
                return "";

            // Required lengths add up to 30: PCode 2, PackNumber 4, CustomerCode 10, SystemSerial
            // 10, SystemType 2, DBCode 2.
            if (PCode.Length == 2 && PackNumber.Length == 4 && CustomerCode.Length == 10 && SystemSerial.Length == 10 && SystemType.Length == 2 && DBCode.Length == 2)
            {
                char[] A = PCode.ToCharArray();
                char[] B = PackNumber.ToCharArray();
                char[] C = CustomerCode.ToCharArray();
                char[] D = SystemSerial.ToCharArray();
                char[] E = SystemType.ToCharArray();
                char[] F = DBCode.ToCharArray();


                // Characters are scattered in a fixed order that Get_System_Code_Objects reads
                // back; for instance D[5], written to position 0 here, becomes the sixth character
                // of SysSerial there.
                SystemCode += D[5].ToString() + B[2].ToString() + C[4].ToString() + D[2].ToString() + E[1].ToString();
                SystemCode += C[2].ToString() + A[0].ToString() + D[3].ToString() + C[5].ToString() + D[7].ToString();
                SystemCode += B[1].ToString() + D[1].ToString() + C[7].ToString() + D[4].ToString() + C[3].ToString();
                SystemCode += D[9].ToString() + B[0].ToString() + C[6].ToString() + C[1].ToString() + D[0].ToString();
                SystemCode += E[0].ToString() + C[9].ToString() + D[8].ToString() + F[1].ToString() + C[0].ToString();
                SystemCode += C[8].ToString() + A[1].ToString() + F[0].ToString() + B[3].ToString() + D[6].ToString();

                if (SystemCode.Length != 30)
                    return "";

                return SystemCode;
            }
            return "";
        }
        /// <summary>
        /// Produces the 30-character serial for a system code, or "" after writing a diagnostic
        /// text file, named by failing step and PackNumber, into the application's base directory.
        /// The code is unpacked, PCode and SystemType are checked against fixed allowed lists, and
        /// two ten-digit hashes plus the padded SubPacks are interleaved.
        /// </summary>
        public string Create_Serial(string Code, string SubPacks)
        {
            // The length is checked before Get_System_Code_Objects strips dashes and spaces, so a
            // 30-character code containing them comes back with empty fields and fails the check
            // below.
            if (Code.Length != 30)
                return "";

            string PCode = "";
            string PackNumber = "";
            string CustomerCode = "";
            string SystemType = "";
            string SysSerial = "";
            string DBCode = "";


            Get_System_Code_Objects(Code, ref PCode, ref PackNumber, ref CustomerCode, ref SystemType, ref SysSerial, ref DBCode);

            string Result = "EllaRo.Funcs.Create_Serial. " + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "\r\n";
            if (CustomerCode.Length != 10 || PackNumber.Length != 4 || SysSerial.Length != 10 || DBCode.Length != 2)
            {
                Result += "PackNumber:" + PackNumber + "\r\nError in ";
                if (CustomerCode.Length != 10)
                    Result += "CustomerCode:" + CustomerCode + " - ";
                if (PackNumber.Length != 4)
                    Result += "PackNumber:" + PackNumber + " - ";
                if (SysSerial.Length != 10)
                    Result += "SysSerial:" + SysSerial + " - ";
                if (DBCode.Length != 2)
                    Result += "DBCode:" + DBCode + " - ";

                // File.WriteAllText replaces any earlier file of the same name, so only the latest
                // failure per step and PackNumber is kept.
                System.IO.File.WriteAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "01-" + PackNumber + ".txt"), Result);
                return "";
            }

            if (PCode != "15" && PCode != "35" && PCode != "45" && PCode != "55" && PCode != "95")
            {
                Result += "PackNumber:" + PackNumber + "\r\nError in PCode:" + PCode;
                System.IO.File.WriteAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "02-" + PackNumber + ".txt"), Result);
                return "";
            }

            if (SystemType != "12" && SystemType != "13" && SystemType != "14" && SystemType != "15" &&
                SystemType != "32" && SystemType != "33" && SystemType != "42" && SystemType != "43" &&
                SystemType != "52" && SystemType != "53" && SystemType != "93")
            {
                Result += "PackNumber:" + PackNumber + "\r\nError in SystemType:" + SystemType;
                System.IO.File.WriteAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "03-" + PackNumber + ".txt"), Result);
                return "";
            }

            // strHash1 covers customer, pack and product fields and strHash2 the machine, type and
            // database fields; Check_Code_And_Serial recomputes both from the code in the same
            // concatenation order.
            string strHash1 = Hash_TextString(CustomerCode + PackNumber + PCode);
            string strHash2 = Hash_TextString(SysSerial + SystemType + DBCode);
            // SubPacks must be one to ten characters here: an empty string stays empty and a
            // longer one stays too long, both failing the check below.
            string strHash3 = Create_SubPacks(SubPacks);

            if (strHash1.Length != 10 || strHash2.Length != 10 || strHash3.Length != 10)
            {
                Result += "PackNumber:" + PackNumber + "\r\nError in ";
                if (strHash1.Length != 10)
                    Result += "strHash1:" + strHash1 + " - ";
                if (strHash2.Length != 10)
                    Result += "strHash2:" + strHash2 + " - ";
                if (strHash3.Length != 10)
                    Result += "strHash3:" + strHash3 + " - ";

                System.IO.File.WriteAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "04-" + PackNumber + ".txt"), Result);
                return "";
            }

            char[] A = strHash1.ToCharArray();
            char[] B = strHash2.ToCharArray();
            char[] C = strHash3.ToCharArray();

            // Position 3k holds strHash2[k], 3k+1 holds strHash1[k] and 3k+2 holds SubPacks[k];
            // Check_Code_And_Serial and Get_Serial_Items split the serial by index modulo 3 on
            // exactly this layout.
            string Str = B[0].ToString() + A[0].ToString() + C[0].ToString();
            Str += B[1].ToString() + A[1].ToString() + C[1].ToString();
            Str += B[2].ToString() + A[2].ToString() + C[2].ToString();
            Str += B[3].ToString() + A[3].ToString() + C[3].ToString();
            Str += B[4].ToString() + A[4].ToString() + C[4].ToString();
            Str += B[5].ToString() + A[5].ToString() + C[5].ToString();
            Str += B[6].ToString() + A[6].ToString() + C[6].ToString();
            Str += B[7].ToString() + A[7].ToString() + C[7].ToString();
            Str += B[8].ToString() + A[8].ToString() + C[8].ToString();
            Str += B[9].ToString() + A[9].ToString() + C[9].ToString();

            if (Str.Length != 30)
            {
                Result += "PackNumber:" + PackNumber + "\r\nError in Serial:" + Str;
                System.IO.File.WriteAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "05-" + PackNumber + ".txt"), Result);
                return "";
            }
            return Str;
        }
        /// <summary>
        /// Verifies a serial against a code by recomputing both hashes from the unpacked code and
        /// comparing them with the serial's interleaved groups; the SubPacks group is only required
        /// to be ten characters long. Dashes are removed from both before the 30-character check,
        /// but spaces in either make it fail.
        /// </summary>
        public bool Check_Code_And_Serial(string Code, string Serial)
        {
            Code = Code.Replace("-", "");
            Serial = Serial.Replace("-", "");

            if (Code.Length != 30 || Serial.Length != 30)
                return false;

            string PCode = "";
            string PackNumber = "";
            string CustomerCode = "";
            string SystemType = "";
            string SysSerial = "";
            string DBCode = "";
            Get_System_Code_Objects(Code, ref PCode, ref PackNumber, ref CustomerCode, ref SystemType, ref SysSerial, ref DBCode);

            //Code and Serial \ Start Cheking ...
            char[] chr_Serial = Serial.ToCharArray();

            string Serial_Str1 = "";
            string Serial_Str2 = "";
            string Serial_Str3 = "";

            // Index 0 of each triple goes to Serial_Str2 and index 1 to Serial_Str1, matching
            // Create_Serial's order of strHash2 then strHash1.
            for (int int_i = 0; int_i < 30; int_i++)
            {
                if (int_i % 3 == 0)
                    Serial_Str2 += chr_Serial[int_i].ToString();
                else if (int_i % 3 == 1)
                    Serial_Str1 += chr_Serial[int_i].ToString();
                else if (int_i % 3 == 2)
                    Serial_Str3 += chr_Serial[int_i].ToString();
            }

            if (Hash_TextString(SysSerial + SystemType + DBCode) == Serial_Str2 &&
                Hash_TextString(CustomerCode + PackNumber + PCode) == Serial_Str1 &&
                Serial_Str3.Length == 10)
                return true;

            return false;
        }
        /// <summary>
        /// Returns the ten SubPacks characters stored at positions 2, 5, ..., 29 of a Create_Serial
        /// serial. Serial must have at least 30 characters or the indexing throws, and dashes are
        /// not stripped here.
        /// </summary>
        public string Get_Serial_Items(string Serial)
        {
            string Serial_Str3 = "";

            char[] chr_Serial = Serial.ToCharArray();
            for (int int_i = 0; int_i < 30; int_i++)
            {
                if (int_i % 3 == 2)
                    Serial_Str3 += chr_Serial[int_i].ToString();
            }

            if (Serial_Str3.Length == 10)
                return Serial_Str3;
            return "";
        }
        /// <summary>
        /// Packs PackNumber (4), SystemCode (10), Status (1) and SystemType into a 20-character
        /// barcode, filling spare slots with random digits; Split_Codes reads it back.
        /// strSystemType must reach five characters: an empty SystemType gets three random digits
        /// plus two, a one-character one gets two plus two, while a two-character one gets only two
        /// more and makes C[4] throw.
        /// </summary>
        public string Merge_Codes(string PackNumber, string SystemCode, string Status, string SystemType)
        {
            string Barcode = "";
            if (PackNumber.Length == 4 && SystemCode.Length == 10 && Status.Length == 1)
            {
                string strSystemType = "";
                System.Random rnd = new Random();
                if (SystemType.Length == 0)
                    strSystemType = rnd.Next(101, 999).ToString();
                else if (SystemType.Length == 1)
                    strSystemType = rnd.Next(10, 99).ToString();
                string Int_2 = rnd.Next(10, 99).ToString();
                // C[0] is the first SystemType character when one is given and a random digit
                // otherwise; Split_Codes takes SystemType from that slot.
                strSystemType = SystemType + strSystemType + Int_2;
                
                char[] A = PackNumber.ToCharArray();
                char[] B = SystemCode.ToCharArray();
                char[] C = strSystemType.ToCharArray();

                // Status lands at 4, PackNumber at 6, 12, 2, 18 and SystemCode at 19, 15, 10, 7,
                // 3, 14, 11, 5, 1, 13; the C characters fill 0, 8, 9, 16 and 17.
                Barcode += C[1].ToString() + B[8].ToString() + A[2].ToString() + B[4].ToString();
                Barcode += Status.ToString() + B[7].ToString() + A[0].ToString() + B[3].ToString();
                Barcode += C[2].ToString() + C[3].ToString() + B[2].ToString() + B[6].ToString();
                Barcode += A[1].ToString() + B[9].ToString() + B[5].ToString() + B[1].ToString();
                Barcode += C[0].ToString() + C[4].ToString() + A[3].ToString() + B[0].ToString();
                return Barcode;
            }
            else
                return "";
        }
        /// <summary>
        /// Reverses Merge_Codes after removing dashes and spaces, returning false for anything but
        /// 20 characters. Outputs are reset only after the length check, so on that false they keep
        /// the caller's values. SystemType is read from position 16 and cleared when Status is "1"
        /// or "3".
        /// </summary>
        public bool Split_Codes(string Serial, ref string PackNumber, ref string SystemCode, ref string Status, ref string SystemType)
        {
            Serial = Serial.Replace("-", "").Replace(" ", "");
            if (Serial.Length != 20)
                return false;

            Status = "";
            SystemCode = "";
            PackNumber = "";

            char[] chars = Serial.ToCharArray();
            try
            {
                Status = chars[4].ToString();

                PackNumber = chars[6].ToString() + chars[12].ToString() + chars[2].ToString() + chars[18].ToString();

                SystemCode += chars[19].ToString() + chars[15].ToString() + chars[10].ToString() + chars[7].ToString();
                SystemCode += chars[3].ToString() + chars[14].ToString() + chars[11].ToString() + chars[5].ToString();
                SystemCode += chars[1].ToString() + chars[13].ToString();

                SystemType = chars[16].ToString();
                if (Status == "1" || Status == "3")
                    SystemType = "";
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Shortens a ten-character system code to six characters from positions 0, 2, 4, 6, 8 and
        /// 9, so "ABCDEFGHIJ" gives "ACEGIJ". Null, empty or other lengths give "".
        /// </summary>
        public string Get_SystemCode_ForActivate(string SystemCode)
        {
            if (string.IsNullOrEmpty(SystemCode))
                return "";

            if (SystemCode.Length != 10)
                return "";
            char[] chars = SystemCode.ToCharArray();
            return chars[0].ToString() + chars[2].ToString() + chars[4].ToString() + chars[6].ToString() + chars[8].ToString() + chars[9].ToString();
        }
        /// <summary>
        /// Builds a 20-character activation serial from the shortened system code, the
        /// four-character PackNumber, the date's month, day, hour and minute, and two random
        /// digits; the year is not stored. For month 3, day 7, 09:05 strDate is "03070905", whose
        /// characters land at positions 4, 8, 0, 18, 2, 14, 16 and 6 for Check_ActivateSerial to
        /// read back.
        /// </summary>
        public string Get_ActivationSerialBySystemCode(string PackNumber, string SystemCode, DateTime Date)
        {
            SystemCode = Get_SystemCode_ForActivate(SystemCode);
            if (SystemCode.Length != 6)
                return "";

            if (PackNumber.Length != 4)
                return "";

            System.Random rnd = new Random();
            // The two random digits occupy positions 5 and 19 and are never read back.
            string strRnd = rnd.Next(10, 99).ToString();
            if (strRnd.Length != 2)
                return "";


            string strDate = Date.ToString("MMddHHmm");
            char[] A = strDate.ToCharArray();

            char[] B = SystemCode.ToCharArray();

            char[] C = strRnd.ToCharArray();

            char[] D = PackNumber.ToCharArray();

            string Serial = "";

            Serial += A[2].ToString() + B[1].ToString() + A[4].ToString() + B[3].ToString();
            Serial += A[0].ToString() + C[1].ToString() + A[7].ToString() + D[0].ToString();
            Serial += A[1].ToString() + B[5].ToString() + D[3].ToString() + B[0].ToString();
            Serial += D[2].ToString() + B[2].ToString() + A[5].ToString() + B[4].ToString();
            Serial += A[6].ToString() + D[1].ToString() + A[3].ToString() + C[0].ToString();
            return Serial;
        }
        /// <summary>
        /// Decodes a Get_ActivationSerialBySystemCode serial into the six-character code, the date
        /// and the PackNumber, taking the year from the current clock. Date starts as the current
        /// time and keeps it on failure; a non-digit character or an impossible date such as month
        /// 13 throws inside the try and returns false with Code and PackNumber cleared.
        /// </summary>
        public bool Check_ActivateSerial(string Serial, ref DateTime Date, ref string Code, ref string PackNumber)
        {
            Date = DateTime.Now;
            Code = "";
            PackNumber = "";
            if (Serial.Length != 20)
                return false;

            try
            {
                char[] A = Serial.ToCharArray();

                // Code is read from 11, 1, 13, 3, 15, 9, the slots B[0] to B[5] were written to.
                Code = A[11].ToString() + A[1].ToString() + A[13].ToString() + A[3].ToString() + A[15].ToString() + A[9].ToString();


                string strMon = A[4].ToString() + A[8].ToString();
                string strDay = A[0].ToString() + A[18].ToString();

                string strHour = A[2].ToString() + A[14].ToString();
                string strMinut = A[16].ToString() + A[6].ToString();

                Date = new DateTime(DateTime.Now.Year, System.Convert.ToInt32(strMon), System.Convert.ToInt32(strDay), System.Convert.ToInt32(strHour), System.Convert.ToInt32(strMinut), 0);

                PackNumber = A[7].ToString() + A[17].ToString() + A[12].ToString() + A[10].ToString();

                return true;
            }
            catch
            {
                Code = "";
                PackNumber = "";
                return false;
            }
        }
        /// <summary>
        /// Builds a 35-character serial: the first 30 characters interleave strHash2, strHash1 and
        /// SubPacks as Create_Serial does, and the last five are SubPacks characters 10 to 14.
        /// Create_SubPacks pads only to ten and leaves longer strings unchanged, so SubPacks must
        /// already be exactly 15 characters or a diagnostic file is written and "" returned.
        /// </summary>
        public string Create_ActivationSerial(string DBCode, string PackNumber, string NationalCode, string SystemCode, string SubPacks)
        {
            string Result = "EllaRo.Funcs.Create_ActivationSerial. " + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "\r\n";

            string strHash1 = Hash_TextString(NationalCode + PackNumber);
            string strHash2 = Hash_TextString(SystemCode + DBCode);
            string strHash3 = Create_SubPacks(SubPacks);

            if (strHash1.Length != 10 || strHash2.Length != 10 || strHash3.Length != 15)
            {
                Result += "PackNumber:" + PackNumber + "\r\nError in ";
                if (strHash1.Length != 10)
                    Result += "strHash1:" + strHash1 + " - ";
                if (strHash2.Length != 10)
                    Result += "strHash2:" + strHash2 + " - ";
                if (strHash3.Length != 15)
                    Result += "strHash3:" + strHash3 + " - ";

                // These files share the "04-" and "05-" names with Create_Serial, so a failure
                // here replaces a Create_Serial diagnostic for the same PackNumber.
                System.IO.File.WriteAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "04-" + PackNumber + ".txt"), Result);
                return "";
            }

            char[] A = strHash1.ToCharArray();
            char[] B = strHash2.ToCharArray();
            char[] C = strHash3.ToCharArray();

            string Str = B[0].ToString() + A[0].ToString() + C[0].ToString();
            Str += B[1].ToString() + A[1].ToString() + C[1].ToString();
            Str += B[2].ToString() + A[2].ToString() + C[2].ToString();
            Str += B[3].ToString() + A[3].ToString() + C[3].ToString();
            Str += B[4].ToString() + A[4].ToString() + C[4].ToString();
            Str += B[5].ToString() + A[5].ToString() + C[5].ToString();
            Str += B[6].ToString() + A[6].ToString() + C[6].ToString();
            Str += B[7].ToString() + A[7].ToString() + C[7].ToString();
            Str += B[8].ToString() + A[8].ToString() + C[8].ToString();
            Str += B[9].ToString() + A[9].ToString() + C[9].ToString();
            // The trailing SubPacks characters follow the interleaved block with no hash
            // characters between them.
            Str += C[10].ToString() + C[11].ToString() + C[12].ToString();
            Str += C[13].ToString() + C[14].ToString();

            if (Str.Length != 35)
            {
                Result += "PackNumber:" + PackNumber + "\r\nError in Serial:" + Str;
                System.IO.File.WriteAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "05-" + PackNumber + ".txt"), Result);
                return "";
            }
            return Str;
        }
    }

}
