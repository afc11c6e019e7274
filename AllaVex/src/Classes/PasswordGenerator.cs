/*
 * Builds random passwords from a fixed alphabet using the cryptographic RandomNumberGenerator. The
 * first character is always a letter, and the rest mix letters with the digits 1 to 9.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace AllaVex.Classes
{
    public class PasswordGenerator
    {
        private static readonly RandomNumberGenerator random = RandomNumberGenerator.Create();

        public static string GeneratePassword(int length)
        {
            // Lengths under 5 throw ArgumentException. A length of 5 gives one letter plus four
            // mixed characters.
            if (length < 5)
                throw new ArgumentException("طول رمز باید حداقل 5 باشد.");

            // حرف اول همیشه انگلیسی
            const string letters = "abcdefghkmnpqrstuwxyz";
            StringBuilder sb = new StringBuilder();

            sb.Append(letters[NextIndex(letters.Length)]);

            // باقی رمز ترکیبی از عدد و حروف انگلیسی (خالی از حروف ممنوعه)
            const string chars = "abcdefghkmnpqrstuwxyz123456789";
            for (int i = 1; i < length; i++)
            {
                sb.Append(chars[NextIndex(chars.Length)]);
            }

            return sb.ToString();
        }

        private static int NextIndex(int maxValue)
        {
            byte[] buffer = new byte[4];
            // Rejection sampling keeps the modulo uniform. For maxValue 30, uint.MaxValue % 30 is
            // 15, so limit is 4294967280, an exact multiple of 30, and the 15 values at or above
            // it are redrawn.
            uint limit = uint.MaxValue - (uint.MaxValue % (uint)maxValue);
            uint value;
            do
            {
                random.GetBytes(buffer);
                value = BitConverter.ToUInt32(buffer, 0);
            } while (value >= limit);
            return (int)(value % (uint)maxValue);
        }
    }
}
