/*
 * Maps an integer's decimal digits to three-character codes and back through the shared static
 * table E_NS, which is indexed by digit. Encrypt appends E_NS[d] for each digit d. Decrypt splits
 * its input into three-character chunks, turns each back into a digit through FindCode and parses
 * the joined digits as an int. Encrypt and FindCode both refill the table on every call, so
 * Decrypt works even if Encrypt never ran.
 */
namespace AllaVex.Classes
{
    public static class Encrypt_Decrypt
    {
        static string[] E_NS = new string[10];
        public static string Encrypt(string OriginalString)
        {
            E_NS[0] = "abm";
            E_NS[1] = "acn";
            E_NS[2] = "abw";
            E_NS[3] = "adx";
            E_NS[4] = "aey";
            E_NS[5] = "afz";
            E_NS[6] = "ygo";
            E_NS[7] = "xhp";
            E_NS[8] = "wiq";
            E_NS[9] = "nkr";


            string CryptedString = "";
            // A two-digit input such as "07" gives a six-character result. Empty input returns "",
            // and any non-digit character makes int.Parse throw.
            for (int i = 0; i < OriginalString.Length; i++)
            {
                if (CryptedString == "")
                {
                    CryptedString = E_NS[int.Parse(OriginalString.Substring(i, 1))];
                }
                else
                {
                    CryptedString += E_NS[int.Parse(OriginalString.Substring(i, 1))];
                }
            }
            return CryptedString;
        }



        public static int Decrypt(string CryptedString)
        {
            // Integer division drops any trailing characters when the length is not a multiple of
            // three.
            int _length1 = (CryptedString.Length / 3);
            string DeCryptedString = "";

            for (int i = 0; i < _length1; i++)
            {
                if (i == 0)
                {
                    DeCryptedString = FindCode(CryptedString.Substring(i, 3));
                }
                else if (i > 0)
                {
                    DeCryptedString = DeCryptedString.ToString() + FindCode(CryptedString.Substring((i * 3), 3));
                }
            }
            // Leading zeros are lost, so the code for "07" decodes to 7. An empty digit string, or
            // one past the int range, makes int.Parse throw.
            return int.Parse(DeCryptedString);
        }

        private static string FindCode(string _Code)
        {
            E_NS[0] = "abm";
            E_NS[1] = "acn";
            E_NS[2] = "abw";
            E_NS[3] = "adx";
            E_NS[4] = "aey";
            E_NS[5] = "afz";
            E_NS[6] = "ygo";
            E_NS[7] = "xhp";
            E_NS[8] = "wiq";
            E_NS[9] = "nkr";

            for (int i = 0; i < 10; i++)
            {
                if (_Code == E_NS[i])
                {
                    return i.ToString();
                }
            }

            // An unknown chunk yields "", so it adds no digit to the result.
            return "";
        }
    }
}
