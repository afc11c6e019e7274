/*
 * Builds and checks license codes by scattering the characters of fixed-length fields into fixed
 * positions of a string and reading them back. Create_Code packs a product code, pack number,
 * customer code, system type and a digit-only MAC (read from a network adapter if none is given)
 * into a 30-character code that Get_Code_Objects unpacks. CreateSerial unpacks such a code,
 * interleaves three 10-digit string hashes into a 30-character serial, and Check_Serial splits a
 * serial the same way and compares the hashes again. The ACTIVATED region pairs builders with
 * readers in the same way for 20-character activation serials.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Management;

namespace EllaRo
{
    public class ToolFuncs
    {
        #region //NEW FUNCTIONS

        /// <summary>
        /// An empty or null MacAddress is filled from the local adapters, and an empty result from
        /// that lookup makes the whole method return "". Any field of the wrong length also gives
        /// "", so every non-empty result is exactly 30 characters: the ten lines below each append
        /// three characters.
        /// </summary>
        public string Create_Code(string PCode, string PackNumber, string CustomerCode, string SystemType, string MacAddress)
        {
            string Result = "";

            if(MacAddress == "" || MacAddress == null)
                MacAddress    =    Get_MAC_Address();

            if(MacAddress == "" || MacAddress == null)
                return "";

            // Turns letters into digits before the length check. A raw MAC from Get_MAC_Address is
            // 12 hex characters, so it stays 12 long after the mapping.
            MacAddress = Update_MacAddress(MacAddress);
            
            if( PCode.Length != 2 || PackNumber.Length != 4 || CustomerCode.Length != 10 || MacAddress.Length != 12 || SystemType.Length != 2)
                return "";

            char[] PCodeC           = PCode.ToCharArray();
            char[] PackNumberC      = PackNumber.ToCharArray();
            char[] CustomerCodeC    = CustomerCode.ToCharArray();
            char[] MacAddressC      = MacAddress.ToCharArray();
            char[] SystemTypeC      = SystemType.ToCharArray();

            Result  +=   MacAddressC[5]      + "" + PackNumberC[2]   + "" + CustomerCodeC[4];
            Result  +=   MacAddressC[2]      + "" + SystemTypeC[1]   + "" + CustomerCodeC[2];
            Result  +=   PCodeC[0]           + "" + MacAddressC[3]   + "" + CustomerCodeC[5];
            Result  +=   MacAddressC[7]      + "" + PackNumberC[1]   + "" + MacAddressC[1];
            Result  +=   CustomerCodeC[7]    + "" + MacAddressC[4]   + "" + CustomerCodeC[3];
            Result  +=   MacAddressC[9]      + "" + PackNumberC[0]   + "" + CustomerCodeC[6];
            Result  +=   CustomerCodeC[1]    + "" + MacAddressC[0]   + "" + SystemTypeC[0];
            Result  +=   CustomerCodeC[9]    + "" + MacAddressC[8]   + "" + MacAddressC[11];
            Result  +=   CustomerCodeC[0]    + "" + CustomerCodeC[8] + "" + PCodeC[1];
            Result  +=   MacAddressC[10]     + "" + PackNumberC[3]   + "" + MacAddressC[6];

            if (Result.Length != 30)
                return "";
            else
                return Result;
        }

        /// <summary>
        /// Exact inverse of Create_Code's layout. Each index below is where Create_Code put that
        /// character, so position 4 holds SystemType[1] and position 20 holds SystemType[0]. All
        /// outputs are cleared first, so a code that is not 30 characters leaves them all "". The
        /// MAC that comes back is the digit-mapped form, not the adapter's original hex.
        /// </summary>
        public void Get_Code_Objects(string SystemCode, ref string PCode, ref string PackNumber, ref string CustomerCode, ref string SystemType, ref string MacAddress)
        {
            PCode           =   "";
            PackNumber      =   "";
            CustomerCode    =   "";
            SystemType      =   "";
            MacAddress      =   "";

            if (SystemCode.Length != 30)
                return;

            char[] SliptCode    =   SystemCode.ToCharArray();

            SystemType      =   SliptCode[20] + "" + SliptCode[4];
            PCode           =   SliptCode[6] + "" + SliptCode[26];
            PackNumber      =   SliptCode[16] + "" + SliptCode[10] + "" + SliptCode[1] + "" + SliptCode[28];
            CustomerCode    =   SliptCode[24] + "" + SliptCode[18] + "" + SliptCode[5] + "" + SliptCode[14] + "" + SliptCode[2];
            CustomerCode    +=  SliptCode[8] + "" + SliptCode[17] + "" + SliptCode[12] + "" + SliptCode[25] + "" + SliptCode[21];
            MacAddress      =   SliptCode[19] + "" + SliptCode[11] + "" + SliptCode[3] + "" + SliptCode[7] + "" + SliptCode[13] + "" + SliptCode[0];
            MacAddress      +=  SliptCode[29] + "" + SliptCode[9] + "" + SliptCode[22] + "" + SliptCode[15] + "" + SliptCode[27] + "" + SliptCode[23];
        }

        /// <summary>
        /// The serial is built only for codes whose PCode is "11" and whose SystemType is "12",
        /// "13" or "14". Tools is hashed as given. Check_Serial later accepts it only if that hash
        /// equals the hash of one of the entries in Fill_Items_Array.
        /// </summary>
        public string CreateSerial(string Code, string Tools)
        {
            if (Code.Length != 30)
                return "";

            string PCode, PackNumber, CustomerCode, SystemType, MacAddress;
            PCode = PackNumber = CustomerCode = SystemType = MacAddress = "";

            Get_Code_Objects(Code, ref PCode, ref PackNumber, ref CustomerCode, ref SystemType, ref MacAddress);

            if (CustomerCode.Length != 10 || PackNumber.Length != 4 || MacAddress.Length != 12)
                return "";

            if (PCode != "11" || (SystemType != "12" && SystemType != "13" && SystemType != "14"))
                return "";

            // The customer code and the pack number are hashed together as one 20-character
            // string, so a change to either one changes this part of the serial.
            string HashPackNumberCid = Hash_TextString(CustomerCode + PackNumber);
            string HashMacAddress = Hash_TextString(MacAddress);
            string HashTools = Hash_TextString(Tools);

            if(HashPackNumberCid.Length != 10 || HashMacAddress.Length != 10 || HashTools.Length != 10)
                return "";

            char[] MCH      =   HashMacAddress.ToCharArray();
            char[] CPH      =   HashPackNumberCid.ToCharArray();
            char[] HTH      =   HashTools.ToCharArray();

            // Interleaves the three hashes, so serial index i takes character i/3 of the MAC hash
            // when i%3 is 0, of the customer/pack hash when it is 1, and of the Tools hash when it
            // is 2. Check_Serial and Get_Serial_Items rely on this order.
            string Res  =  MCH[0] + "" + CPH[0] + "" + HTH[0];
                   Res +=   MCH[1] + "" + CPH[1] + "" + HTH[1];
                   Res +=   MCH[2] + "" + CPH[2] + "" + HTH[2];
                   Res +=   MCH[3] + "" + CPH[3] + "" + HTH[3];
                   Res +=   MCH[4] + "" + CPH[4] + "" + HTH[4];
                   Res +=   MCH[5] + "" + CPH[5] + "" + HTH[5];
                   Res +=   MCH[6] + "" + CPH[6] + "" + HTH[6];
                   Res +=   MCH[7] + "" + CPH[7] + "" + HTH[7];
                   Res +=   MCH[8] + "" + CPH[8] + "" + HTH[8];
                   Res +=   MCH[9] + "" + CPH[9] + "" + HTH[9];

            if (Res.Length != 30)
                return "";
            else
                return Res;
        }

        

        /// <summary>
        /// Hyphens are removed first, so a serial shown in dash-separated groups still checks. Only
        /// the three hash parts are compared. Unlike CreateSerial, this method does not test PCode
        /// or SystemType.
        /// </summary>
        public bool Check_Serial(string Code, string Serial)
        {
            Serial = Serial.Replace("-", "");

            if (Code.Length != 30 || Serial.Length != 30)
                return false;

            string PCode, PackNumber, CustomerCode, SystemType, MacAddress;
            PCode = PackNumber = CustomerCode = SystemType = MacAddress = "";

            Get_Code_Objects(Code, ref PCode, ref PackNumber, ref CustomerCode, ref SystemType, ref MacAddress);

            char[] chrs     =   Serial.ToCharArray();

            string CPH      =   "";
            string MCH      =   "";
            string HTH      =   "";

            // Undoes CreateSerial's interleave. For example, indices 0, 3 and 6 give the first
            // three characters of the MAC hash.
            for(int i =0 ; i < 30 ; i++)
            {
                if (i % 3 == 0)
                    MCH += chrs[i];
                else if (i % 3 == 1)
                    CPH += chrs[i];
                else if(i % 3 == 2)
                    HTH += chrs[i];
            }

            string Items        =   "";

            if (Hash_TextString(MacAddress) == MCH && Hash_TextString(CustomerCode + PackNumber) == CPH && Check_Items_Hash(HTH, ref Items))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Reads every third character from index 2, which is the Tools hash, and returns the
        /// matching entry of Fill_Items_Array, or "" if none matches. The serial must be at least
        /// 30 characters with no hyphens, because they are not removed here.
        /// </summary>
        public string Get_Serial_Items(string Serial)
        {
            string Res = "";
            char[] chrs = Serial.ToCharArray();

            for (int i = 0 ; i < 30 ; i++)
            {
                if (i % 3 == 2)
                    Res  +=   chrs[i];
            }

            string Items = "";

            if (Check_Items_Hash(Res, ref Items))
                return Items;

            return "";
        }

        public string Get_SystemName()
        {
            string Result = "";

            // Any exception while reading the machine name leaves the result as "".
            try
            {
                Result = Environment.MachineName;
            }
            catch
            {

            }

            return Result;
        }

        /// <summary>
        /// Tries four adapter names in a fixed order. For each name it tries an exact match first
        /// and then a match on a substring, and it returns the first 12-character address it finds.
        /// If none match it returns "".
        /// </summary>
        public string Get_MAC_Address()
        {
            string MAC = "";

            MAC    =   Get_Mac_Address_ByName("local area connection", false);
            if (MAC == "" || MAC == null)
            {
                MAC = Get_Mac_Address_ByName("local area connection", true);
            }
            if (MAC != "" && MAC != null)
                return MAC;


            MAC = Get_Mac_Address_ByName("wireless network connection", false);
            if (MAC == "" || MAC == null)
            {
                MAC = Get_Mac_Address_ByName("wireless network connection", true);
            }
            if (MAC != "" && MAC != null)
                return MAC;

            MAC = Get_Mac_Address_ByName("ethernet", false);
            if (MAC == "" || MAC == null)
            {
                MAC = Get_Mac_Address_ByName("ethernet", true);
            }
            if (MAC != "" && MAC != null)
                return MAC;

            MAC = Get_Mac_Address_ByName("wifi", false);
            if (MAC == "" || MAC == null)
            {
                MAC = Get_Mac_Address_ByName("wifi", true);
            }
            if (MAC != "" && MAC != null)
                return MAC;

            return MAC;
        }

        /// <summary>
        /// Uppercases the input and maps each letter to a digit, so a hex MAC becomes all digits of
        /// the same length. For example, "00A0C9" becomes "007049" (A maps to 7, C to 4, D to 9).
        /// </summary>
        public string Update_MacAddress(string Mac)
        {
            Mac = Mac.ToUpper();

            Mac = Mac.Replace("A", "7");
            Mac = Mac.Replace("B", "2");
            Mac = Mac.Replace("C", "4");
            Mac = Mac.Replace("D", "9");
            Mac = Mac.Replace("E", "1");
            Mac = Mac.Replace("F", "0");
            Mac = Mac.Replace("G", "8");
            Mac = Mac.Replace("H", "6");
            Mac = Mac.Replace("I", "3");
            Mac = Mac.Replace("j", "5");
            Mac = Mac.Replace("K", "7");
            Mac = Mac.Replace("L", "2");
            Mac = Mac.Replace("M", "4");
            Mac = Mac.Replace("N", "9");
            Mac = Mac.Replace("O", "1");
            Mac = Mac.Replace("P", "0");
            Mac = Mac.Replace("Q", "8");
            Mac = Mac.Replace("R", "6");
            Mac = Mac.Replace("S", "3");
            Mac = Mac.Replace("T", "5");
            Mac = Mac.Replace("U", "7");
            Mac = Mac.Replace("V", "2");
            Mac = Mac.Replace("W", "4");
            Mac = Mac.Replace("X", "9");
            Mac = Mac.Replace("Y", "1");
            Mac = Mac.Replace("Z", "0");

            return Mac;
        }

        /// <summary>
        /// Names are compared in lowercase, so the match ignores case. PhysicalAddress.ToString
        /// gives the hex digits with no separators, and only a 12-character value (a 6-byte
        /// address) is accepted. Any exception while listing adapters gives "".
        /// </summary>
        private string Get_Mac_Address_ByName(string Name, bool Contain)
        {
            try
            {
                NetworkInterface[] arrNetworkInterfac = NetworkInterface.GetAllNetworkInterfaces();
                foreach (NetworkInterface niAdaptor in arrNetworkInterfac)
                {
                    if (Contain)
                    {
                        if (niAdaptor.Name.ToLower().Contains(Name.ToLower()))
                        {
                            string _SerialNumber = niAdaptor.GetPhysicalAddress().ToString();
                            if (_SerialNumber.Length == 12)
                                return _SerialNumber;
                        }
                    }
                    else
                    {
                        if (niAdaptor.Name.ToLower() == Name.ToLower())
                        {
                            string _SerialNumber = niAdaptor.GetPhysicalAddress().ToString();
                            if (_SerialNumber.Length == 12)
                                return _SerialNumber;
                        }
                    }
                }
                return "";
            }
            catch
            {
                return "";
            }
        }
        #endregion

        #region    //PRIVATE FUNCTIONS

        /// <summary>
        /// Depends on string.GetHashCode, so the same text yields the same 10 digits only while
        /// GetHashCode returns the same value for it.
        /// </summary>
        private string Hash_TextString(string strPassword)
        {
            //1    -    We get a hash code of the text using built in class string.GetHashCode();.
            //2    -    Then convert that return value to a string without the minus sign.
            //3    -    We cut the hash to the first 10 characters
            //4    -    If it is less than 10 characters we will add zeros at the first part of string.

            int HashCode = strPassword.GetHashCode();
            string HashString = HashCode.ToString();

            // Removing the sign makes a hash and its negation map to the same string. For example,
            // -12345 and 12345 both become "0000012345" after padding.
            HashString = HashString.Replace("-", "");

            if (HashString.Length > 10)
                HashString = HashString.Substring(0, 10);

            while (HashString.Length < 10)
            {
                HashString = "0" + HashString;
            }

            return HashString.ToString();
        }


        /// <summary>
        /// Returns a new list of 32 five-character strings each time it is called. Check_Items_Hash
        /// searches them in this order.
        /// </summary>
        private List<string> Fill_Items_Array()
        {
            //Fill item attribute array.

            List<string> Items = new List<string>();

            Items.Add("02479");
            Items.Add("03479");
            Items.Add("02579");
            Items.Add("03579");
            Items.Add("12479");
            Items.Add("13479");
            Items.Add("12579");
            Items.Add("13579");
            Items.Add("02469");
            Items.Add("03469");
            Items.Add("02569");
            Items.Add("03569");
            Items.Add("12469");
            Items.Add("13469");
            Items.Add("12569");
            Items.Add("13569");
            Items.Add("02478");
            Items.Add("03478");
            Items.Add("02578");
            Items.Add("03578");
            Items.Add("12478");
            Items.Add("13478");
            Items.Add("12578");
            Items.Add("13578");
            Items.Add("02468");
            Items.Add("03468");
            Items.Add("02568");
            Items.Add("03568");
            Items.Add("12468");
            Items.Add("13468");
            Items.Add("12568");
            Items.Add("13568");

            return Items;
        }

        

        /// <summary>
        /// Linear search that hashes each entry and stops at the first match. ItemString is ""
        /// whenever the result is false.
        /// </summary>
        private bool Check_Items_Hash(string Hash , ref string ItemString)
        {
            ItemString = "";

            List<string> ItemArray = Fill_Items_Array();

            foreach (string _Item in ItemArray)
            {
                if (Hash_TextString(_Item) == Hash)
                {
                    ItemString = _Item;
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region //ACTIVATED

        /// <summary>
        /// Keeps the characters at even indices of a 12-character code and returns "" for any other
        /// length. For example, "ABCDEFGHIJKL" gives "ACEGIK".
        /// </summary>
        public string Get_SystemCode_ForActivate(string SystemCode)
        {
            if (SystemCode == null || SystemCode == "" || SystemCode.Length != 12)
                return "";

            char[] chrs = SystemCode.ToCharArray();

            return chrs[0] + "" + chrs[2] + "" + chrs[4] + "" + chrs[6] + "" + chrs[8] + "" + chrs[10] ;
        }

        /// <summary>
        /// Builds a 20-character serial from the 6-character reduced system code, the 4-character
        /// pack number, two random digits and the date as MMddHHmm. Check_ActivateSerial reads it
        /// back.
        /// </summary>
        public string Get_ActivationSerialBySystemCode(string PackNumber, string SystemCode, DateTime Date)
        {

            SystemCode = Get_SystemCode_ForActivate(SystemCode);

            if (SystemCode.Length != 6)
                return "";
            if (PackNumber.Length != 4)
                return "";

            Random rnd = new Random();
            // Random.Next excludes its upper bound, so this is a value from 10 to 98 and always
            // has two digits.
            string RandomNumber = rnd.Next(10, 99).ToString();

            if (RandomNumber.Length != 2)
                return "";

            // DS[0..1] is the month, DS[2..3] the day, DS[4..5] the hour and DS[6..7] the minute.
            // Seconds and the year are not stored.
            string DateString = Date.ToString("MMddHHmm");

            char[] DS = DateString.ToCharArray();
            char[] SC = SystemCode.ToCharArray();
            char[] RN = RandomNumber.ToCharArray();
            char[] PN = PackNumber.ToCharArray();

            string Result = "";

            // Output positions run 0 to 19 across these five lines. For example, positions 4 and 8
            // hold the two month digits and positions 11, 1, 13, 3, 15 and 9 hold SC[0] through
            // SC[5].
            Result += DS[2] + "" + SC[1] + "" + DS[4] + "" + SC[3];
            Result += DS[0] + "" + RN[1] + "" + DS[7] + "" + PN[0];
            Result += DS[1] + "" + SC[5] + "" + PN[3] + "" + SC[0];
            Result += PN[2] + "" + SC[2] + "" + DS[5] + "" + SC[4];
            Result += DS[6] + "" + PN[1] + "" + DS[3] + "" + RN[0];

            return Result;
        }

        /// <summary>
        /// All outputs are reset first. A serial that is not 20 characters returns false with Date
        /// left at the current time.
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

                char[] chrs = Serial.ToCharArray();

                Code = chrs[11] + "" + chrs[1] + "" + chrs[13] + "" + chrs[3] + "" + chrs[15] + "" + chrs[9];

                // Given Get_ActivationSerialBySystemCode's layout, these four pairs hold month,
                // day, hour and minute in that order. That order matches the DateTime constructor
                // arguments below, so the stamp is rebuilt with the current year and zero seconds.
                string Day = chrs[4] + "" + chrs[8];
                string Hour = chrs[0] + "" + chrs[18];
                string Min = chrs[2] + "" + chrs[14];
                string Sec = chrs[16] + "" + chrs[6];

                // Non-digit characters or an impossible date make this throw, which the catch
                // turns into false.
                Date = new DateTime(DateTime.Now.Year, Convert.ToInt32(Day), Convert.ToInt32(Hour), Convert.ToInt32(Min), Convert.ToInt32(Sec), 0);

                PackNumber = chrs[7] + "" + chrs[17] + "" + chrs[12] + "" + chrs[10];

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
        /// Packs a 4-character pack number, a 12-character system code, a 1-character status and
        /// three filler characters RN into 20 characters. With an empty SystemType, RN is three
        /// random digits from 101 to 998. With a one-character SystemType, RN is that character
        /// followed by two random digits from 10 to 98. A longer SystemType is used as RN on its
        /// own.
        /// </summary>
        public string Merge_Codes(string PackNumber, string SystemCode, string Status, string SystemType)
        {
            string Result = "";

            if (PackNumber.Length != 4 || SystemCode.Length != 12 || Status.Length != 1)
                return "";

            string RN = "";

            Random rnd = new Random();

            if (SystemType.Length == 0)
                RN = rnd.Next(101, 999).ToString();
            else if (SystemType.Length == 1)
                RN = rnd.Next(10, 99).ToString();

            RN = SystemType + RN;

            char[] pn = PackNumber.ToCharArray();
            char[] sc = SystemCode.ToCharArray();
            char[] rn = RN.ToCharArray();

            // rn[0], the SystemType character when one was given, goes to position 16, which
            // Split_Codes reads back. rn[1] and rn[2] go to positions 0 and 8, which Split_Codes
            // does not read.
            Result += rn[1] + "" + sc[8] + "" + pn[2] + "" + sc[4];
            Result += Status + "" + sc[7] + "" + pn[0] + "" + sc[3];
            Result += rn[2] + "" + sc[10] + "" + sc[2] + "" + sc[6];
            Result += pn[1] + "" + sc[9] + "" + sc[5] + "" + sc[1];
            Result += rn[0] + "" + sc[11] + "" + pn[3] + "" + sc[0];

            return Result;
        }

        /// <summary>
        /// Exact inverse of Merge_Codes' layout. The outputs are cleared only after the length
        /// check, so a serial that is not 20 characters returns false with the caller's values
        /// untouched.
        /// </summary>
        public bool Split_Codes(string Serial, ref string PackNumber, ref string SystemCode, ref string Status, ref string SystemType)
        {
            if (Serial.Length != 20)
                return false;

            Status = SystemCode = PackNumber = "";

            char[] chrs = Serial.ToCharArray();

            try
            {
                //Status
                Status = chrs[4] + "";
                //Package Number
                PackNumber = chrs[6] + "" + chrs[12] + "" + chrs[2] + "" + chrs[18] + "";
                //System Code
                SystemCode += chrs[19] + "" + chrs[15] + "" + chrs[10] + "" + chrs[7];
                SystemCode += chrs[3] + "" + chrs[14] + "" + chrs[11] + "" + chrs[5];
                SystemCode += chrs[1] + "" + chrs[13] + "" + chrs[9] + "" + chrs[17];
                //System Type
                SystemType = chrs[16] + "";

                // A status of "1" always gives an empty SystemType, whatever character sits at
                // position 16.
                if (Status == "1")
                    SystemType = "";

                return true;
            }
            catch
            {
                return false;
            }

        }
        #endregion


    }

}
