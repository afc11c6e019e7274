using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace PublicFunctions
{
    /// <summary>
    /// Symmetric string encryption. Encrypt and Decrypt must use identical passphrase, salt, hash,
    /// iterations, IV and key size, or decryption fails or returns garbage.
    /// </summary>
    public class Encrypt_Decrypt
    {
        #region Method
        /// <summary>
        /// Output is Base64 of the CBC ciphertext. The IV is not stored in it, so the decrypting
        /// side must supply the same IV string.
        /// </summary>
        private static String Encrypt(String plainText, String passPhrase, String saltValue, String hashAlgorithm, int passwordIterations, String initVector, int keySize)
        {
            // The IV is encoded as ASCII, so its length in characters equals its byte count. It
            // must match the Rijndael block size, which defaults to 16 bytes.
            byte[] initVectorBytes = System.Text.Encoding.ASCII.GetBytes(initVector);

            // convert our salt value to a byte array
            byte[] saltValueBytes = System.Text.Encoding.ASCII.GetBytes(saltValue);

            // convert our plain text into a byte array
            // let us assume that plain text contains UTF8-encoded characters
            byte[] plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);

            // First, we must create a password, from which the key will be derived.
            // This password will be generated from the specified passphrase and
            // salt value. The password will be created using the specified hash
            // algorithm. Password creation can be done in several iterations.
            PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, saltValueBytes, hashAlgorithm, passwordIterations);

            // Use the password to generate pseudo-random bytes for the encryption
            // key. Specify the size of the key in bytes (instead of bits).
            byte[] keyBytes = password.GetBytes(keySize / 8);

            // Create uninitialized Rijndael encryption object.
            RijndaelManaged symmetricKey = new RijndaelManaged();

            // It is reasonable to set encryption mode to Cipher Block Chaining
            // (CBC). Use default options for other symmetric key parameters.
            symmetricKey.Mode = CipherMode.CBC;

            // Generate encryptor from the existing key bytes and initialization
            // vector. Key size will be defined based on the number of the key
            // bytes.
            ICryptoTransform encryptor = symmetricKey.CreateEncryptor(keyBytes,
                                                             initVectorBytes);

            // Define memory stream which will be used to hold encrypted data.
            MemoryStream memoryStream = new MemoryStream();

            // Define cryptographic stream (always use Write mode for encryption).
            CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);

            // Start encrypting.
            cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);

            // Finish encrypting.
            cryptoStream.FlushFinalBlock();

            // Convert our encrypted data from a memory stream into a byte array.
            byte[] cipherTextBytes = memoryStream.ToArray();

            // Close both streams.
            memoryStream.Close();
            cryptoStream.Close();

            // Convert encrypted data into a base64-encoded string.
            string cipherText = Convert.ToBase64String(cipherTextBytes);

            // Return encrypted string.
            return cipherText;
        }

        /// <summary>
        /// This function decrypts the give cipher text using the                  
        /// passphrase as the key                                                  
        /// </summary>
        /// <param name="cipherText">Base64 Encoded String</param>
        /// <param name="passPhrase">Passphrase for the Private Key</param>
        /// <param name="saltValue">Salt Value used during Encryption</param>
        /// <param name="hashAlgorithm">Can be either SHA1 or MD5</param>
        /// <param name="passwordIterations">passwordIterations</param>
        /// <param name="initVector">Initialization Vector</param>        
        /// <param name="keySize">KeySize</param>        
        private static String Decrypt(String cipherText, String passPhrase, String saltValue, String hashAlgorithm, int passwordIterations, String initVector, int keySize)
        {
            // Convert strings defining encryption key characteristics into byte
            // arrays. Let us assume that strings only contain ASCII codes.
            // If strings include Unicode characters, use Unicode, UTF7, or UTF8
            // encoding.

            byte[] initVectorBytes = System.Text.Encoding.ASCII.GetBytes(initVector);

            // Convert our salt value to a byte array.
            byte[] saltValueBytes = System.Text.Encoding.ASCII.GetBytes(saltValue);

            // Convert our cipher text into a byte array.
            byte[] cipherTextBytes = Convert.FromBase64String(cipherText);

            // First, we must create a password, from which the key will be
            // derived. This password will be generated from the specified
            // passphrase and salt value. The password will be created using
            // the specified hash algorithm. Password creation can be done in
            // several iterations.
            PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, saltValueBytes, hashAlgorithm, passwordIterations);

            // Use the password to generate pseudo-random bytes for the encryption
            // key. Specify the size of the key in bytes (instead of bits).
            byte[] keyBytes = password.GetBytes(keySize / 8);

            // Create uninitialized Rijndael encryption object.
            RijndaelManaged symmetricKey = new RijndaelManaged();

            // It is reasonable to set encryption mode to Cipher Block Chaining
            // (CBC). Use default options for other symmetric key parameters.
            symmetricKey.Mode = CipherMode.CBC;

            // Generate decryptor from the existing key bytes and initialization
            // vector. Key size will be defined based on the number of the key
            // bytes.
            ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes, initVectorBytes);

            // Define memory stream which will be used to hold encrypted data.
            MemoryStream memoryStream = new MemoryStream(cipherTextBytes);

            // Define cryptographic stream (always use Read mode for decryption).
            CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);

            // Since at this point we don't know what the size of decrypted data
            // will be, allocate the buffer long enough to hold ciphertext;
            // plaintext is never longer than ciphertext.
            byte[] plainTextBytes = new byte[cipherTextBytes.Length];

            // Start decrypting.
            int decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);

            // Close both streams.
            memoryStream.Close();
            cryptoStream.Close();

            // Convert decrypted data into a string.
            // Let us assume that the original plaintext string was UTF8-encoded.
            string plainText = System.Text.Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);

            // Return decrypted string.
            return plainText;
        }
        #endregion

        /// <summary>
        /// The same plaintext always produces the same ciphertext, because every parameter,
        /// including the IV, is fixed.
        /// </summary>
        public static string Encrypt(String Text)
        {
            string plainText = Text;    // original plaintext
            string passPhrase = "ENTER YOUR PASSPHRASE";        // can be any string
            string saltValue = "ENTER YOUR SALT";        // can be any string
            string hashAlgorithm = "MD5";             // can be "MD5"
            int passwordIterations = 2;                  // can be any number
            // 16 ASCII characters give 16 bytes, matching the 128-bit default block.
            string initVector = "@1B2c3D4e5F6g7H8"; // must be 16 bytes
            // keySize is in bits; the private method requests 256/8 = 32 key bytes.
            int keySize = 256;                // can be 192 or 128
            return Encrypt(plainText,
                                    passPhrase,
                                    saltValue,
                                    hashAlgorithm,
                                    passwordIterations,
                                    initVector,
                                    keySize);
        }

        /// <summary>
        /// These values must stay identical to those in Encrypt(String), or earlier ciphertexts can
        /// no longer be decrypted.
        /// </summary>
        public static string Decrypt(String Text)
        {
            string plainText = Text;    // cipher text
            string passPhrase = "ENTER YOUR PASSPHRASE";        // can be any string
            string saltValue = "ENTER YOUR SALT";        // can be any string
            string hashAlgorithm = "MD5";             // can be "MD5"
            int passwordIterations = 2;                  // can be any number
            string initVector = "@1B2c3D4e5F6g7H8"; // must be 16 bytes
            int keySize = 256;                // can be 192 or 128
            return Decrypt(plainText,
                                    passPhrase,
                                    saltValue,
                                    hashAlgorithm,
                                    passwordIterations,
                                    initVector,
                                    keySize);
        }
    }
    /// <summary>
    /// Reversible AES-256-CBC encryption with a random IV per call. DeHash recovers the text
    /// produced by Hash when given the same privateKey.
    /// </summary>
    public static class CryptoHelper
    {
        private const string PublicKeyString = "ENTER YOUR PUBLIC KEY";

        // کلید AES از رمز خصوصی و PublicKey مشتق می‌شود
        private static byte[] DeriveAesKey(string privateKey)
        {
            // The salt is the constant PublicKeyString. The same privateKey therefore always
            // derives the same key, and changing the constant makes existing ciphertexts
            // unreadable.
            byte[] salt = Encoding.UTF8.GetBytes(PublicKeyString);
            // 10000 PBKDF2 iterations with SHA-256. Decryption must use the same count and hash.
            using (var pbkdf2 = new Rfc2898DeriveBytes(privateKey, salt, 10000, HashAlgorithmName.SHA256))
            {
                return pbkdf2.GetBytes(32); // 256-bit AES key
            }
        }

        // هش‌سازی متن با AES CBC و IV تصادفی
        public static string Hash(string plainText, string privateKey)
        {
            byte[] key = DeriveAesKey(privateKey);
            byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);

            using (Aes aes = Aes.Create())
            {
                aes.KeySize = 256;
                aes.Key = key;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                // A fresh IV each call means equal inputs give different outputs, so results
                // cannot be compared for equality.
                aes.GenerateIV();

                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                {
                    byte[] cipherBytes = encryptor.TransformFinalBlock(plainBytes, 0, plainBytes.Length);
                    // The layout is IV (16 bytes) followed by ciphertext. For example, 5 plaintext
                    // bytes pad to 16, the total is 32 bytes, and the Base64 text is 44
                    // characters.
                    byte[] result = new byte[aes.IV.Length + cipherBytes.Length];
                    Buffer.BlockCopy(aes.IV, 0, result, 0, aes.IV.Length);
                    Buffer.BlockCopy(cipherBytes, 0, result, aes.IV.Length, cipherBytes.Length);
                    return Convert.ToBase64String(result);
                }
            }
        }

        // بازیابی متن اصلی از متن رمز شده
        public static string DeHash(string cipherTextBase64, string privateKey)
        {
            byte[] key = DeriveAesKey(privateKey);
            byte[] combined = Convert.FromBase64String(cipherTextBase64);

            using (Aes aes = Aes.Create())
            {
                aes.KeySize = 256;
                aes.Key = key;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;

                // BlockSize is 128 bits, so the first 16 bytes are the IV. Input shorter than 16
                // bytes makes the array size negative and throws.
                int ivSize = aes.BlockSize / 8;
                byte[] iv = new byte[ivSize];
                byte[] cipherBytes = new byte[combined.Length - ivSize];

                Buffer.BlockCopy(combined, 0, iv, 0, ivSize);
                Buffer.BlockCopy(combined, ivSize, cipherBytes, 0, cipherBytes.Length);

                aes.IV = iv;

                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    // A wrong key or altered data usually throws CryptographicException on invalid
                    // padding.
                    byte[] decryptedBytes = decryptor.TransformFinalBlock(cipherBytes, 0, cipherBytes.Length);
                    return Encoding.UTF8.GetString(decryptedBytes);
                }
            }
        }

    }
}
